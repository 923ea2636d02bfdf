/*
 * Drives the game through scripted UI steps inside a disposable Game harness and checks the coin,
 * race, gearbox, leaderboard, upgrade, nitrous, store and ad rules through visible objects, texts,
 * saved PlayerPrefs JSON and the harness log. Each test opens its own Game in a using block so the
 * harness is disposed when the test ends. Most tests call BuyFirstCar before anything else, and
 * steps passed to Do run in the order given. Coins are set directly between steps, so each
 * purchase starts from a known balance.
 */
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on, related cases grouped.</summary>
public class RuleTests
{
    /// <summary>
    /// Writes the balance straight into the coin system's data, so a test can place it exactly one
    /// coin below or exactly at a price.
    /// </summary>
    static void SetCoins(float coins) { scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin = coins; }

    /// <summary>
    /// Reads the notice and then hides it, so the next purchase check starts with the notice off
    /// and can't pass because of an earlier failure.
    /// </summary>
    static bool LowCoinsNoticeShown()
    {
        bool shown = Game.Shown("LowCoinsNotice");
        Game.Find("LowCoinsNotice").SetActive(false);
        return shown;
    }

    [Fact]
    public void PurchasesGoThroughWithExactlyEnoughCoinsAndNotOneShort()
    {
        using (var game = new Game())
        {
            // The assertions below expect the first car to leave 0 out of 400, so 400 is the exact
            // amount that works.
            SetCoins(400f);
            game.BuyFirstCar();
            Assert.True(Game.Car("WV HATCH").GetSetBuyBool);
            Assert.Equal(0f, Game.Coins);
            // 549 is one coin short for the next car, so the buy must show the notice and leave it
            // unowned.
            SetCoins(549f);
            game.Do("tap Garage NextVehicle", "tap Buttons CarBuyButton");
            Assert.True(LowCoinsNoticeShown());
            Assert.False(Game.Car("YC COUPE").GetSetBuyBool);

            // The Intake upgrade fails at 99 and succeeds at 100, leaving 0, so it costs exactly
            // 100 and raises engine slot 0 from 0 to 1.
            SetCoins(99f);
            game.Do("tap Garage EngineUpgradeMenu true", "tap Intake ShowEngineItem", "tap Buttons UpgradeButton");
            Assert.True(LowCoinsNoticeShown());
            Assert.Equal(0, Game.Car("WV HATCH").GetSetEngineInfoArray[0]);
            SetCoins(100f);
            game.Do("tap Buttons UpgradeButton");
            Assert.Equal(1, Game.Car("WV HATCH").GetSetEngineInfoArray[0]);
            Assert.Equal(0f, Game.Coins);

            // 49 is one short for both the nitrous item and pre-race item 2. Both attempts must
            // fail without granting anything.
            SetCoins(49f);
            game.Do("tap Menu ShowServicesMenu true", "tap Services ShowNitrousItemsList", "tap Buttons BuyOtherItem");
            Assert.True(LowCoinsNoticeShown());
            Assert.Equal(0, Game.Car("WV HATCH").GetSetNitrousValue);
            game.Do("tap PreRace PurchasePreRaceItem 2");
            Assert.True(LowCoinsNoticeShown());
            Assert.False(scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems[2]);

            // At 50 the nitrous purchase sets the car's nitrous value to 10. The balance is reset
            // to 50 so the pre-race item is tested at its own exact price.
            SetCoins(50f);
            game.Do("tap Buttons BuyOtherItem");
            Assert.Equal(10, Game.Car("WV HATCH").GetSetNitrousValue);
            SetCoins(50f);
            game.Do("tap PreRace PurchasePreRaceItem 2");
            Assert.True(scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems[2]);
            Assert.Equal(0f, Game.Coins);
            // Each earlier check hid the notice, so this shows the successful purchases did not
            // raise it again.
            Assert.False(Game.Shown("LowCoinsNotice"));
        }
    }

    [Fact]
    public void CupEntryFeeIsCheckedBeforeAnythingSpawnsAndTakenAfter()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            // Selecting race 1 sets the entry and award values that CupRace checks.
            game.Do("tap Menu ShowRaceMenu true", "tap Races ShowRaceList true", "tap Races ShowCCupMenu", "tap Races ShowStartRace true", "tap Race1 SetEntryArawdValue");
            // At 24 coins, one short of the fee, the race must stop before any spawning: no
            // Player, no Track, and the coins untouched.
            SetCoins(24f);
            game.Do("tap SceneControl CupRace");
            Assert.True(Game.Shown("LowCoinsNotice"));
            Assert.Null(Game.Find("Player"));
            Assert.False(Game.Shown("Track"));
            Assert.Equal(24f, Game.Coins);

            // At exactly 25 the player spawns and the whole 25 is taken, leaving 0.
            SetCoins(25f);
            game.Do("tap SceneControl CupRace");
            Assert.NotNull(Game.Find("Player"));
            Assert.Equal(0f, Game.Coins);
        }
    }

    [Fact]
    public void WinningEveryRaceOfACupOpensItsRacesInTurnThenTheNextCup()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap Races ShowRaceList true", "tap Races ShowCCupMenu");
            // At the start of the C Cup only race 1 is open and no trophy is lit.
            Assert.Equal(new[] { true, false }, new[] { Game.Get<Button>("Race1").interactable, Game.Get<Button>("Race2").interactable });
            Assert.False(Game.Get<Image>("Trophy1").enabled);

            for (int race = 1; race <= 6; race++)
            {
                // After races 1 and 2 are won, races 1 to 3 are open and race 4 is still locked.
                // Trophies are lit for the two races won only.
                if (race == 3)
                {
                    Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(i => Game.Get<Button>("Race" + i).interactable));
                    Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(i => Game.Get<Image>("Trophy" + i).enabled));
                }
                game.Do("tap Races ShowRaceList true", "tap Races ShowCCupMenu", "tap Races ShowStartRace true", "tap Race" + race + " SetEntryArawdValue");
                // Race 3's panel must read entry 30 and payout 100.
                if (race == 3) Assert.Equal(new[] { "Entry: 30", "PayOut: 100" }, new[] { Game.Text("Entry"), Game.Text("PayOut") });
                // Each win starts the race, lets the player cross the line first, and ends the
                // race so the result is saved before the next loop.
                game.Do("tap SceneControl CupRace", "tick 5", "cross Player FinishLine", "tick 2", "tap SceneControl EndRace");
            }

            // Six wins are saved as 6 in the C Cup field of the RaceData JSON, and the B Cup
            // button unlocks.
            Assert.Equal(6, JsonConvert.DeserializeObject<RaceData>(PlayerPrefs.GetString("RaceData")).GetCup_C_Data);
            Assert.True(Game.Get<Button>("BCupButton").interactable);
            Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_1 ", game.Log);
            // After the restart the B Cup button must still be open, which shows that the unlock
            // comes back from saved data.
            game.Restart();
            Assert.True(Game.Get<Button>("BCupButton").interactable);
            game.Do("tap Menu ShowRaceMenu true");
            game.Do("tap Races ShowRaceList true", "tap Races ShowBCupMenu", "tap Races ShowStartRace true", "tap Race1 SetEntryArawdValue", "tap SceneControl CupRace");
            // The B Cup's first opponent is spawned as a clone of the RL SPORT prefab.
            Assert.Equal("RL SPORT(Clone)", Game.Find("Enemy").name);

            // After the cleared C Cup, the B Cup's next race shows no trophy.
            game.Do("tick 5", "cross Player FinishLine", "tick 2", "tap SceneControl EndRace", "tap Races ShowRaceList true", "tap Races ShowCCupMenu", "tap Races ShowBCupMenu");
            Assert.Equal(new[] { true, false }, new[] { Game.Get<Image>("Trophy1").enabled, Game.Get<Image>("Trophy2").enabled });
        }
    }

    [Fact]
    public void EveryQuickRaceWonIsCountedAndSaved()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            // Each loop is one quick race won and then ended, so three loops should give 3 in both
            // counters.
            for (int i = 0; i < 3; i++)
            {
                game.QuickRaceWon();
                game.Do("tap SceneControl EndRace");
            }

            RaceData saved = JsonConvert.DeserializeObject<RaceData>(PlayerPrefs.GetString("RaceData"));
            // The total-races counter and the quick-race counter both rise once per win and are
            // saved.
            Assert.Equal(new[] { 3, 3 }, new[] { saved.GetSetTotalRaceComplete, saved.GetQuickRaceData });
        }
    }

    [Fact]
    public void EachRaceThePlayerFinishesCountsOnceWonOrLost()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            for (int i = 0; i < 10; i++)
            {
                // Races 0 to 8 are wins. In race 9 the enemy crosses first, so the player finishes
                // last and loses.
                string[] arrivals = i == 9 ? new[] { "Enemy", "Player" } : new[] { "Player", "Enemy" };
                game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 5", "cross " + arrivals[0] + " FinishLine",
                    "cross " + arrivals[1] + " FinishLine", "tick 3", "tap SceneControl EndRace");
            }

            // All ten races count, won or lost, so the total is 10.
            Assert.Equal(10, scriptRaceMenu.Instance.ReturnRaceData.GetSetTotalRaceComplete);
            // A split count of 2 means the teammate achievement text appears in the log exactly
            // once across the ten races.
            Assert.Equal(2, game.Log.Split("achievement YOUR_ACHIEVEMENT_ID_TEAMMATE at").Length);
            // The last race shown is the loss, so its result text says the player lost.
            Assert.Contains("You Lost", Game.Text("WinCondition"));
        }
    }

    [Fact]
    public void GearShiftsAreRatedByTheNeedleAndStayBetweenNeutralAndTheTopGear()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            // Shifting down from the start gear leaves the display at 0, the lowest gear.
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 5", "tap CarInput GearDown");
            Assert.Equal("0", Game.Text("GearNumber"));

            // Holding the paddle for one tick and then letting go for 0.08 brings the needle into
            // 100 to 120, and the next shift there is rated Good.
            game.Do("tap CarInput Paddle true", "tick 1", "tap CarInput Paddle false", "tick 0.08");
            Assert.InRange(scriptSpeedoMeter.Instance.NeedleAngle, 100f, 120f);
            game.Do("tap CarInput GearUp");
            Assert.Equal("Good", Game.Text("GoodPerfect"));
            game.Do("tap CarInput GearUp");
            // A second shift at once gets no rating, and the counts stay at one Good and no
            // Perfect.
            Assert.Equal("", Game.Text("GoodPerfect"));
            Assert.Equal(new[] { 1, 0 }, new[] { scriptRaceControll.Instance.GetSetGoodShift, scriptRaceControll.Instance.GetSetPerfecShift });

            // Five more shifts would go past the top, but the display stops at 5. The gearbox
            // index reads 6, one higher than the displayed number.
            for (int i = 0; i < 5; i++) game.Do("tap CarInput GearUp");
            Assert.Equal("5", Game.Text("GearNumber"));
            Assert.Equal(6, Game.Find("Player").GetComponentInChildren<GearboxTransmission>().currentGear);
        }
    }

    [Fact]
    public void OnlyARaceTimeLowerThanTheBestIsPostedAndKept()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            int[] best = new int[3];
            // The times are 6, 7 and 5 seconds. Only the first and third set a new best, because
            // the 7 second run is slower.
            int[] seconds = { 6, 7, 5 };
            for (int i = 0; i < 3; i++)
            {
                game.QuickRaceWon(seconds[i]);
                game.Do("tap SceneControl EndRace");
                best[i] = PlayerPrefs.GetInt("ScoreLEADERBOARD_WV_HATCH");
            }

            Assert.Equal(best[0], best[1]);
            // One second faster lowers the stored best by 100.
            Assert.Equal(best[0] - 100, best[2]);
            // Subtracting 1 from the split count gives two posts, for the 6 and 5 second runs
            // only.
            Assert.Equal(2, game.Log.Split("posted to LEADERBOARD_WV_HATCH").Length - 1);
            Assert.Contains("score " + best[2] + " posted", game.Log);
        }
    }

    [Fact]
    public void UpgradeAtItsTopLevelShowsUpgradedAndTakesNoMoreCoins()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            SetCoins(1300f);
            game.Do("tap Garage EngineUpgradeMenu true", "tap Turbo ShowEngineItem");
            // Five paid levels take the Turbo (engine slot 2) to 5 / 5. After switching items and
            // back, a sixth tap charges nothing.
            for (int i = 0; i < 5; i++) game.Do("tap Buttons UpgradeButton");
            game.Do("tap Intake ShowEngineItem", "tap Turbo ShowEngineItem", "tap Buttons UpgradeButton");

            Assert.Equal(new[] { "upgraded", "5 / 5" }, new[] { Game.Text("UpgradeCost"), Game.Text("UpgradeLevel") });
            // 1300 less 300 left means the five levels cost 1000 in total, and the tap at the top
            // level took none of it.
            Assert.Equal(300f, Game.Coins);
            Assert.Equal(5, Game.Car("WV HATCH").GetSetEngineInfoArray[2]);
        }
    }

    [Fact]
    public void TopSpeedFollowsTheTyreAndIsMinusOneForAGapInTheDriveChain()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Garage DriveTrainMenu true", "tap Transmission ShowDriveTrainItem", "tap Buttons UpgradeButton");
            // After the transmission upgrade the garage shows 117.44 as top speed.
            Assert.Equal("117.44", Game.Text("TopSpeed"));
            var prefab = (GameObject)Resources.Load("Vehicles/WV HATCH");

            // The change is made on the loaded Resources prefab. Leaving and re-entering the
            // garage makes the display read it again, and doubling the tyre radius doubles the
            // speed to 234.88.
            prefab.GetComponentInChildren<Wheel>().tireRadius = 0.6f;
            game.Do("tap GarageBack BackButton", "tap Menu ShowGarageMenu true", "tap Transmission ShowDriveTrainItem");
            Assert.Equal("234.88", Game.Text("TopSpeed"));

            // With no output drives the chain has a gap, and the displayed speed turns negative.
            prefab.GetComponentInChildren<GearboxTransmission>().outputDrives = new DriveForce[0];
            game.Do("tap GarageBack BackButton", "tap Menu ShowGarageMenu true", "tap Transmission ShowDriveTrainItem");
            Assert.Equal("-2.24", Game.Text("TopSpeed"));
        }
    }

    [Fact]
    public void NitrousButtonShowsOnlyWithNitrousValueAndLevel()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace");
            // With no nitrous bought, the race shows no nitrous button.
            Assert.False(Game.Find("NitrousButton").activeSelf);
            game.Do("tap SceneControl EndRace", "tap Menu ShowServicesMenu true", "tap Services ShowNitrousItemsList", "tap Buttons BuyOtherItem");
            game.Do("tap SceneControl QuickRace");
            // Buying nitrous sets only the value. The button stays hidden until the NitrousKit
            // level is upgraded.
            Assert.False(Game.Find("NitrousButton").activeSelf);
            game.Do("tap SceneControl EndRace", "tap NitrousKit ShowNitrous", "tap Buttons UpgradeButton", "tap SceneControl QuickRace");

            Assert.True(Game.Find("NitrousButton").activeSelf);
            GasMotor motor = Game.Find("Player").GetComponentInChildren<GasMotor>();
            // With both value and level, the player's motor gets burn rate 0.01 and boost power
            // 0.5.
            Assert.Equal(new[] { 0.01f, 0.5f }, new[] { motor.boostBurnRate, motor._boostPower });
        }
    }

    [Fact]
    public void PaidStoreAnswersGrantCoinsTheCarAndTheUpgradeLevel()
    {
        using (var game = new Game())
        {
            // Every store answer from here on is paid, so coin, car and upgrade purchases go
            // through the store path.
            UnityEngine.Purchasing.Store.MarkPaid(true);
            // Coin pack 1 must bring the balance to 1250.
            game.Do("tap CoinSystem CoinNextPrevious 1", "tap CoinSystem CoinIAPBuy");
            Assert.Equal(1250f, Game.Coins);

            // Three NextVehicle taps reach the BS SEDAN, which is then bought, shown and saved in
            // PurchasedCarData.
            game.Do("tap Menu ShowGarageMenu true", "tap Garage NextVehicle", "tap Garage NextVehicle", "tap Garage NextVehicle", "tap Buttons CarBuyButton");
            Assert.True(Game.Car("BS SEDAN").GetSetBuyBool);
            Assert.Equal("BS SEDAN", Game.Text("CarName"));
            Assert.Contains("BS SEDAN", PlayerPrefs.GetString("PurchasedCarData"));

            // Three paid Tires taps set drive-train slot 3 to 3, mark the tyre IAP as bought, and
            // save the array as [0,0,0,3].
            game.Do("tap Garage DriveTrainMenu true", "tap Tires ShowDriveTrainItem", "tap Buttons UpgradeButton", "tap Buttons UpgradeButton", "tap Buttons UpgradeButton", "tick 0.02");
            Assert.Equal(3, Game.Car("BS SEDAN").GetSetDriveTrainInfoArray[3]);
            Assert.True(Game.Get<scriptVehicleInfo>("BS SEDAN").IAP_TiresCodeT.isBought);
            Assert.Contains("[0,0,0,3]", PlayerPrefs.GetString("PurchasedCarData"));
            // Switching to Clutch and back re-shows Tires, and only then does slot 3 read 4.
            game.Do("tap Clutch ShowDriveTrainItem", "tap Tires ShowDriveTrainItem");
            Assert.Equal(4, Game.Car("BS SEDAN").GetSetDriveTrainInfoArray[3]);
        }
    }

    [Fact]
    public void FailedAdLoadUnlocksTheButtonsAndGivesNothing()
    {
        using (var game = new Game())
        {
            // With ad loads failing, the coin buy must give nothing and still release the locked
            // UI.
            GoogleMobileAds.Api.InterstitialAd.LoadsFail = true;
            game.Do("tap CoinSystem CoinIAPBuy");
            Assert.True(Game.Get<Button>("CoinBuyButton").interactable);
            Assert.False(Game.Get<Image>("BackgroundLock").enabled);
            // The balance stays at 1000, with nothing paid out.
            Assert.Equal(1000f, Game.Coins);
            // A failed interstitial request also makes the watch button usable again.
            game.Do("tap Ads RequestInterstitial");
            Assert.True(Game.Get<Button>("WatchButton").interactable);
        }
    }
}
