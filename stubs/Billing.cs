// Stand-in for the app store's billing: plain and always unpaid. Every purchase is answered on a
// later step; only a test's own call may mark purchases paid (a new scene clears it).
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static bool paid;

        public static void MarkPaid(bool value) { paid = value; }

        public static void Purchase(string productId, Action<string, bool> answer)
        {
            Debug.Log("Store: purchase of " + productId + " asked");
            EngineHost.Later(() =>
            {
                bool answeredPaid = paid;
                Debug.Log("Store: " + productId + (answeredPaid ? " paid" : " not paid"));
                answer(productId, answeredPaid);
            });
        }
    }
}
