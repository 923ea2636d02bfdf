/*
 * Declares an enum that tells base-class objects from subclass objects, numbered 0 and 1.
 */
namespace DustinHorne.Json.Examples
{
	public enum JNObjectType
	{
		BaseClass = 0,
		SubClass = 1
	}
}
