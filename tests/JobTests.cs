/*
 * Each test builds the game through Game on its own temporary PlayerPrefs file, plays a stretch of
 * it with typed lines, then checks the scene's texts, shown objects, coins and saved data. The
 * typed lines are taps on named objects, ticks of seconds, key presses, crossings and tilts. Many
 * tests begin with BuyFirstCar, which spends 400 of the 1000 starting coins on WV HATCH so that
 * menus needing a car will open. Restart quits and rebuilds the scene on the same file, so asserts
 * after it check what was saved. Items sold for real money come back unpaid here: they leave a
 * "not paid" line in the log and change nothing.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of the game, through the example's scene and a player's taps.</summary>
public class JobTests
{
    /// <summary>
    /// Buys the first car, pre-race item 1 and a nitrous refill, then restarts to see each purchase
    /// restored. Coins end at 500, which is 1000 less 400 for the car and less what the item and
    /// the refill cost.
    /// </summary>
    [Fact]
    public void StartUpGivesTheStartingCoinsThenRestoresProgress()
    {
        using (var game = new Game())
        {
            Assert.Equal("1000", Game.Text("CoinText"));
            game.BuyFirstCar();
            game.Do("tap PreRace PurchasePreRaceItem 1", "tap Menu ShowServicesMenu true", "tap Services ShowNitrousItemsList", "tap Buttons BuyOtherItem");

            game.Restart();

            Assert.Equal("500", Game.Text("CoinText"));
            Assert.Equal("WV HATCH", Game.Text("CarName"));
            Assert.True(Game.Car("WV HATCH").GetSetBuyBool && Game.Car("WV HATCH").GetSetSelectBool);
            // Of the three pre-race slots only index 1 is bought, and its image keeps the bought
            // sprite after the restart.
            Assert.Equal(new[] { false, true, false }, scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems);
            Assert.Equal("preRaceItem2Bought", Game.Get<Image>("PreRaceItem2").sprite.name);
            // NitrousBar's size shows the selected car's nitrous, which is full after the refill.
            Assert.Equal(1f, Game.Get<Scrollbar>("NitrousBar").size);
        }
    }

    /// <summary>
    /// Menus that need a car show CarNotice and stay hidden. Once a car is bought they open, and
    /// Escape backs out of the garage to the main menu.
    /// </summary>
    [Fact]
    public void MenusOpenAndNoticesShowAndHide()
    {
        using (var game = new Game())
        {
            game.Do("tap Menu ShowRaceMenu true");
            Assert.True(Game.Shown("CarNotice"));
            Assert.False(Game.Shown("RaceMenu"));
            // Opening the services menu after the notice was hidden brings CarNotice back, so each
            // blocked menu raises it again.
            game.Do("tap Notification NotoficationHide", "tap Menu ShowServicesMenu true");
            Assert.True(Game.Shown("CarNotice"));
            game.Do("tap Notification NotoficationHide");
            Assert.False(Game.Shown("CarNotice"));

            game.BuyFirstCar();
            Assert.True(Game.Shown("GarageMenu"));
            Assert.False(Game.Shown("MainMenu"));
            game.Do("key Escape", "tick 0.02");
            Assert.False(Game.Shown("GarageMenu"));
            Assert.True(Game.Shown("MainMenu"));

            game.Do("tap Menu ShowServicesMenu true");
            Assert.True(Game.Shown("ServicesMenu"));
            game.Do("tap ServicesBack BackButton", "tap Menu ShowOptionMenu");
            Assert.True(Game.Shown("OptionMenu"));
            game.Do("tap OptionBack BackButton");
            Assert.False(Game.Shown("OptionMenu"));

            // With a car but zero gas, the race menu is blocked by GasNotice instead.
            scriptJsonDataHandler.Instance.GasValue = 0;
            game.Do("tap Menu ShowRaceMenu true");
            Assert.True(Game.Shown("GasNotice"));
            Assert.False(Game.Shown("RaceMenu"));
        }
    }

    /// <summary>
    /// The garage opens on WV HATCH. Four NextVehicle taps reach BS SEDAN, whose price is in
    /// dollars, and one tap back gives RL SPORT, with only the browsed car's model shown.
    /// </summary>
    [Fact]
    public void GarageBrowsesTheCars()
    {
        using (var game = new Game())
        {
            game.Do("tap Menu ShowGarageMenu true");
            Assert.Equal(new[] { "WV HATCH", "Cost: 400", "HP: 120" }, new[] { Game.Text("GarageCarName"), Game.Text("GarageCost"), Game.Text("GarageHP") });
            Assert.True(Game.Shown("BuyButton"));
            game.Do("tap Garage NextVehicle", "tap Garage NextVehicle", "tap Garage NextVehicle", "tap Garage NextVehicle");
            Assert.Equal(new[] { "BS SEDAN", "Cost: $ 2.99", "HP: 270" }, new[] { Game.Text("GarageCarName"), Game.Text("GarageCost"), Game.Text("GarageHP") });
            game.Do("tap Garage PreviousVehicle");
            Assert.Equal("RL SPORT", Game.Text("GarageCarName"));
            Assert.True(Game.Shown("RL SPORT"));
            Assert.False(Game.Shown("BS SEDAN"));
            // Passing false to VehicleSelectionPanel swaps the car list for the upgrade list.
            game.Do("tap Garage VehicleSelectionPanel false");
            Assert.False(Game.Shown("VehicleSelection"));
            Assert.True(Game.Shown("UpgradeList"));
        }
    }

    /// <summary>
    /// The first car costs 400, so 1000 − 400 = 600, and its name is saved in PurchasedCarData. A
    /// car dearer than the coins left shows LowCoinsNotice and takes nothing. BS SEDAN goes to the
    /// store, is logged as not paid, and keeps its Buy button.
    /// </summary>
    [Fact]
    public void BuyingACarTakesItsCoinsOrShowsTheLowCoinsNoticeOrAsksTheStore()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            Assert.Equal(600f, Game.Coins);
            Assert.True(Game.Shown("SelectedButton"));
            Assert.Contains("WV HATCH", PlayerPrefs.GetString("PurchasedCarData"));

            game.Do("tap Garage NextVehicle", "tap Garage NextVehicle", "tap Buttons CarBuyButton");
            Assert.True(Game.Shown("LowCoinsNotice"));
            Assert.Equal(600f, Game.Coins);
            Assert.False(Game.Car("RL SPORT").GetSetBuyBool);

            game.Do("tap Garage NextVehicle", "tap Buttons CarBuyButton", "tick 0.1");
            Assert.Contains("Store: bs_sedan not paid", game.Log);
            Assert.False(Game.Car("BS SEDAN").GetSetBuyBool);
            Assert.True(Game.Shown("BuyButton"));
        }
    }

    /// <summary>
    /// Nitrous is bought for WV HATCH, then YC COUPE is bought and selected, so the bar drops to 0
    /// for the new car. The quick race then takes gas only from YC COUPE (14), while WV HATCH keeps
    /// 15. Both the selection and the gas survive the restart.
    /// </summary>
    [Fact]
    public void SelectingTheSecondCarRacesAndServicesThatCar()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowServicesMenu true", "tap Services ShowNitrousItemsList", "tap Buttons BuyOtherItem", "tap ServicesBack BackButton");
            game.Do("tap Menu ShowGarageMenu true", "tap Garage NextVehicle", "tap Buttons CarBuyButton");
            Assert.True(Game.Shown("SelectButton"));
            Assert.Equal(1f, Game.Get<Scrollbar>("NitrousBar").size);
            game.Do("tap Buttons CarSelectButton");
            Assert.True(Game.Shown("SelectedButton"));
            Assert.Equal("YC COUPE", Game.Text("CarName"));
            Assert.Equal(0f, Game.Get<Scrollbar>("NitrousBar").size);

            game.QuickRaceWon();

            Assert.Equal(14, Game.Car("YC COUPE").GetSetGasValue);
            Assert.Equal(15, Game.Car("WV HATCH").GetSetGasValue);
            game.Restart();
            Assert.Equal("YC COUPE", Game.Text("CarName"));
            Assert.Equal(14, Game.Car("YC COUPE").GetSetGasValue);
        }
    }

    /// <summary>
    /// Intake level 1 costs 100 (600 → 500), shows 1 / 5 and turns on the first level toggle.
    /// </summary>
    [Fact]
    public void UpgradesTakeCoinsAndSaveTheLevelOrGoToTheStore()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Garage EngineUpgradeMenu true", "tap Intake ShowEngineItem");
            Assert.True(Game.Shown("EngineMenu"));
            Assert.Equal(new[] { "Intake", "Cost: 100", "0 / 5" }, new[] { Game.Text("UpgradeName"), Game.Text("UpgradeCost"), Game.Text("UpgradeLevel") });
            game.Do("tap Buttons UpgradeButton");
            Assert.Equal(500f, Game.Coins);
            Assert.Equal("1 / 5", Game.Text("UpgradeLevel"));
            Assert.True(Game.Get<Toggle>("Level1").isOn);

            // One Light Flywheel level and two tire levels bring coins to 150. The third tire
            // level is priced in dollars ($ 200), goes to the store unpaid, and the level stays at
            // 2 / 5.
            game.Do("tap GarageBack BackButton", "tap Menu ShowGarageMenu true", "tap Garage BoltMenu true", "tap LightFlywheel ShowBoltsOnsItem", "tap Buttons UpgradeButton");
            game.Do("tap Garage DriveTrainMenu true", "tap Tires ShowDriveTrainItem", "tap Buttons UpgradeButton", "tap Buttons UpgradeButton");
            Assert.Equal("Cost: $ 200", Game.Text("UpgradeCost"));
            game.Do("tap Buttons UpgradeButton", "tick 0.1");
            Assert.Contains("Store: wv_hatch_tires not paid", game.Log);
            Assert.Equal("2 / 5", Game.Text("UpgradeLevel"));
            Assert.Equal(150f, Game.Coins);

            // NitrousKit opens in the same upgrade panel with the car list hidden.
            game.Do("tap NitrousKit ShowNitrous");
            Assert.False(Game.Shown("VehicleSelection"));
            Assert.Equal("NitrousKit", Game.Text("UpgradeName"));

            // The saved arrays hold each level by slot: Intake is the first engine slot, Tires the
            // fourth drive-train slot and Light Flywheel the fifth bolt-on slot.
            game.Restart();
            scriptVehicleData saved = Game.Car("WV HATCH");
            Assert.Equal(new[] { 1, 0, 0, 0, 0 }, saved.GetSetEngineInfoArray);
            Assert.Equal(new[] { 0, 0, 0, 2 }, saved.GetSetDriveTrainInfoArray);
            Assert.Equal(1, saved.GetSetBoltsOnsInfoArray[4]);
        }
    }

    /// <summary>
    /// Buying the Transmission upgrade opens the gear-ratio panel, showing a top speed of 117.44 at
    /// the initial ratios.
    /// </summary>
    [Fact]
    public void AdjustTransmissionKeepsTheSavedRatiosAndResetsToTheInitialOnes()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Garage DriveTrainMenu true", "tap Transmission ShowDriveTrainItem", "tap Buttons UpgradeButton");
            Assert.True(Game.Shown("AdjTransmission"));
            Assert.Equal("117.44", Game.Text("TopSpeed"));

            // After the reset, a Gear5Bar value of 0.1 sets the fifth gear (index 4 for
            // GearRatioUIUpdate) to ratio 1. The top speed falls in proportion, 117.44 × 0.8 / 1 ≈
            // 93.95, and SaveGearRatioInJson keeps it.
            game.Do("tap AdjTransmission ResetValues", "tap Gear5Bar value 0.1", "tap AdjTransmission GearRatioUIUpdate 4", "tap AdjTransmission SaveGearRatioInJson");
            Assert.Equal("1", Game.Text("Gear5Ratio"));
            Assert.Equal("93.95", Game.Text("TopSpeed"));

            // The saved ratio and top speed come back after the restart. ResetValues then restores
            // the initial ratios in the car's data, the ratio texts, the spawned car's gearbox and
            // PurchasedCarData.
            game.Restart();
            game.Do("tap Menu ShowGarageMenu true", "tap Garage DriveTrainMenu true", "tap Transmission ShowDriveTrainItem");
            Assert.Equal("1", Game.Text("Gear5Ratio"));
            Assert.Equal("93.95", Game.Text("TopSpeed"));

            game.Do("tap AdjTransmission ResetValues");

            float[] initial = { 3.5f, 2.1f, 1.4f, 1f, 0.8f };
            Assert.Equal(initial, Game.Car("WV HATCH").GetSetInitGearRatios);
            Assert.Equal(initial, Game.Car("WV HATCH").GetSetChangedGearRatios);
            Assert.Equal(initial, Enumerable.Range(1, 5).Select(i => float.Parse(Game.Text("Gear" + i + "Ratio"))));
            // The gearbox holds two gears ahead of the five adjustable ones, so those two are
            // skipped.
            Assert.Equal(initial, Game.Find("WV HATCH(Clone)").GetComponentInChildren<GearboxTransmission>().gears.Skip(2).Select(g => g.ratio));
            Assert.Equal("117.44", Game.Text("TopSpeed"));
            Assert.Contains("[3.5,2.1,1.4,1.0,0.8],\"GetSetChangedGearRatios\":[3.5,2.1,1.4,1.0,0.8]", PlayerPrefs.GetString("PurchasedCarData"));
        }
    }

    /// <summary>
    /// Buying a car opens the colour panel. Colour 2 puts the blue material on the car's first
    /// child, the painted body, and 4 gives yellow. Colour 0 restores the car's own material and
    /// the Origional colour. The colour survives the restart.
    /// </summary>
    [Fact]
    public void PaintingACarPaintsItsBodyAndKeepsTheColour()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            Assert.True(Game.Shown("ColourPanel"));
            game.Do("tap Buttons SetCarColors 2");
            Assert.Same(scriptUI.Instance.GetBlueMaterial, Game.Find("WV HATCH").transform.GetChild(0).GetComponent<MeshRenderer>().material);

            game.Restart();

            Assert.Same(scriptUI.Instance.GetBlueMaterial, Game.Find("WV HATCH").transform.GetChild(0).GetComponent<MeshRenderer>().material);
            game.Do("tap Menu ShowGarageMenu true", "tap Buttons SetCarColors 4");
            Assert.Same(scriptUI.Instance.GetYellowMaterial, Game.Find("WV HATCH").transform.GetChild(0).GetComponent<MeshRenderer>().material);
            game.Do("tap Buttons SetCarColors 0");
            Assert.Equal("WV HATCH paint", Game.Find("WV HATCH").transform.GetChild(0).GetComponent<MeshRenderer>().material.name);
            Assert.Equal(scriptVehicleData.CarColorEnum.Origional, Game.Car("WV HATCH").GetSetCarColor);
        }
    }

    /// <summary>
    /// Gas costs 20 coins and offers no video. The next gas item, synthetic, costs 40 coins or a
    /// video, and buying it with coins takes 600 → 560.
    /// </summary>
    [Fact]
    public void ServicesAreBoughtWithCoinsOrAVideo()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowServicesMenu true", "tap Services ShowGasItemsList");
            Assert.Equal(new[] { "Gas", "Cost: 20" }, new[] { Game.Text("ServiceName"), Game.Text("ServiceCost") });
            Assert.False(Game.Get<Button>("WatchButton").interactable);
            game.Do("tap Services NextButton");
            Assert.Equal("Cost: 40 / Video", Game.Text("ServiceCost"));
            game.Do("tap Buttons BuyOtherItem");
            Assert.Equal(560f, Game.Coins);
            Assert.True(Game.Car("WV HATCH").GetSetSyntheticGas);

            // Going next then previous on gear oil returns to its first item, which costs 15.
            game.Do("tap Services ShowGearOilItemsList", "tap Services NextButton", "tap Services PreviousButton");
            Assert.Equal("Cost: 15", Game.Text("ServiceCost"));
            // The synthetic engine oil is taken for an interstitial ad. The watch button stays off
            // until the tick, and then the oil is given and saved without taking coins.
            game.Do("tap Services ShowEngineItemsList", "tap Services NextButton", "tap Ads RequestInterstitial");
            Assert.False(Game.Get<Button>("WatchButton").interactable);
            game.Do("tick 0.1");
            Assert.True(Game.Get<Button>("WatchButton").interactable);
            Assert.True(Game.Car("WV HATCH").GetSetSyntheticEngineOil);
            Assert.Equal(560f, Game.Coins);
            Assert.Contains("\"GetSetSyntheticEngineOil\":true", PlayerPrefs.GetString("PurchasedCarData"));

            // A race uses one of each fluid: at 10 the oils show low, and synthetic ones still add power.
            scriptJsonDataHandler.Instance.GasValue = scriptJsonDataHandler.Instance.EngineOilValue = scriptJsonDataHandler.Instance.GearOilValue = 11;
            game.QuickRaceWon();
            Assert.Equal(new[] { "oilLow", "oilLow" }, new[] { Game.Get<Image>("EngineOilMark").sprite.name, Game.Get<Image>("GearOilMark").sprite.name });
            game.Do("tap SceneControl EndRace", "tap SceneControl QuickRace", "tick 0.02");
            Assert.Equal(1f + 0.01f + 0.001f, Game.Find("Player").GetComponentInChildren<GasMotor>().power, 5);
        }
    }

    /// <summary>
    /// Pack 1 is 250 coins for 0.99 $, which is sent to the store unpaid, so coins stay 1000.
    /// Moving back three packs reaches the free pack paid by an ad. Its button is off until the
    /// tick, then 30 coins are added (1030) and saved in CoinData.
    /// </summary>
    [Fact]
    public void CoinShopGivesThirtyCoinsForAnAdAndSendsPacksToTheStore()
    {
        using (var game = new Game())
        {
            game.Do("tap CoinSystem CoinNextPrevious 1");
            Assert.Equal(new[] { "Cost: 0.99 $", "250 Coins" }, new[] { Game.Text("CoinPackCost"), Game.Text("CoinPackCoins") });
            game.Do("tap CoinSystem CoinIAPBuy", "tick 0.1");
            Assert.Contains("250points not paid", game.Log);
            Assert.Equal(1000f, Game.Coins);

            game.Do("tap CoinSystem CoinNextPrevious -3", "tap CoinSystem CoinIAPBuy");
            Assert.Equal("Cost: Free", Game.Text("CoinPackCost"));
            Assert.False(Game.Get<Button>("CoinBuyButton").interactable);
            game.Do("tick 0.1");
            Assert.True(Game.Get<Button>("CoinBuyButton").interactable);
            Assert.Equal(1030f, Game.Coins);
            Assert.Contains("1030", PlayerPrefs.GetString("CoinData"));
        }
    }

    /// <summary>
    /// For a new player, C Cup has only Race1 open and the B Cup button is locked. Each cup's first
    /// race shows its entry and payout, and RaceBackButton returns to the race list.
    /// </summary>
    [Fact]
    public void CupMenusOpenTheirRacesWithEntryAndPayout()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap Races ShowRaceList true", "tap Races ShowCCupMenu");
            Assert.Equal("C Cup", Game.Text("CupTitle"));
            Assert.True(Game.Get<Button>("Race1").interactable);
            Assert.False(Game.Get<Button>("Race2").interactable);
            Assert.False(Game.Get<Button>("BCupButton").interactable);
            Assert.Equal(new[] { "C Cup", "Entry: 25", "PayOut: 75" }, FirstRace(game, "ShowCCupMenu"));
            Assert.False(Game.Shown("RaceList"));
            game.Do("tap Races RaceBackButton false");
            Assert.True(Game.Shown("RaceList"));
            Assert.Equal(new[] { "Pro Cup", "Entry: 150", "PayOut: 300" }, FirstRace(game, "ShowProCupMenu"));
            game.Do("tap Races RaceBackButton false");
            Assert.Equal(new[] { "B Cup", "Entry: 50", "PayOut: 120" }, FirstRace(game, "ShowBCupMenu"));
            game.Do("tap Races RaceBackButton false");
            Assert.Equal(new[] { "A Cup", "Entry: 75", "PayOut: 170" }, FirstRace(game, "ShowACupMenu"));
        }
    }

    /// <summary>Opens the cup's menu and its first race: the cup's title, the race's entry and payout.</summary>
    static string[] FirstRace(Game game, string cupMenu)
    {
        // SetEntryArawdValue on Race1 fills the Entry and PayOut texts read back below.
        game.Do("tap Races " + cupMenu, "tap Races ShowStartRace true", "tap Race1 SetEntryArawdValue");
        return new[] { Game.Text("CupTitle"), Game.Text("Entry"), Game.Text("PayOut") };
    }

    /// <summary>
    /// Pre-race item 0 costs 50 (600 → 550), and its image turns to the bought sprite.
    /// </summary>
    [Fact]
    public void PreRaceItemBoostsTheNextRaceAndIsClearedAtTheFinish()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap PreRace PurchasePreRaceItem 0");
            Assert.Equal(550f, Game.Coins);
            Assert.Equal("preRaceItem1Bought", Game.Get<Image>("PreRaceItem1").sprite.name);
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 0.02");

            // Full engine oil and gear oil add their flat bonuses first; the item's 5% is taken after them.
            Assert.Equal((1f + 0.015f + 0.0015f) * 1.05f, Game.Find("Player").GetComponentInChildren<GasMotor>().power, 5);

            // Crossing the finish clears all three items, resets the item's image and saves the
            // cleared list.
            game.Do("tick 5", "cross Player FinishLine");
            Assert.Equal(new[] { false, false, false }, scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems);
            Assert.Equal("preRaceItem1", Game.Get<Image>("PreRaceItem1").sprite.name);
            Assert.Contains("false,false,false", PlayerPrefs.GetString("PreRacePurchasedItems"));
        }
    }

    /// <summary>
    /// Two seconds in, the player's car exists, the opponent's AI is still off and the opponent
    /// carries no upgrade script. By five seconds the third light is on, the AI runs and traffic
    /// shows, and from then on the race clock advances with the ticks.
    /// </summary>
    [Fact]
    public void QuickRaceRunsFromTheLightsToTheFinishAndEnds()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 2");
            GameObject enemy = Game.Find("Enemy");
            Assert.NotNull(Game.Find("Player"));
            Assert.False(enemy.GetComponent<FollowAI>().enabled);
            Assert.Null(enemy.GetComponent<scriptGetVehicleUpgrade>());

            game.Do("tick 3");
            Assert.True(Game.Get<Toggle>("Light3").isOn);
            Assert.True(enemy.GetComponent<FollowAI>().enabled);
            Assert.True(Game.Shown("TrafficCar1"));
            float clock = scriptRaceControll.Instance.GetTime;
            game.Do("tick 1");
            Assert.Equal(clock + 1f, scriptRaceControll.Instance.GetTime, 3);

            // The player crosses first and wins a reward of 30 (600 → 630). Gas and both oil
            // toggles end at 14, and two achievements are logged.
            game.Do("cross Player FinishLine", "cross Enemy FinishLine", "tick 2");
            Assert.Equal("You Win", Game.Text("WinCondition"));
            Assert.Equal("30", Game.Text("Reward"));
            Assert.Equal(630f, Game.Coins);
            Assert.Equal(14, Game.Car("WV HATCH").GetSetGasValue);
            Assert.Equal(new[] { 14, 14 }, new[] { Game.Car("WV HATCH").GetSetEngineOilToggle, Game.Car("WV HATCH").GetSetGearOilToggle });
            Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_FRIEND", game.Log);
            Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_QUICK_RACE_ONE", game.Log);
            Assert.True(Game.Shown("EndRaceMenu"));

            // EndRace removes both cars, returns to the menu and posts the score to the car's
            // leaderboard, keeping it under ScoreLEADERBOARD_WV_HATCH.
            game.Do("tap SceneControl EndRace");
            Assert.Null(Game.Find("Player"));
            Assert.Null(Game.Find("Enemy"));
            Assert.True(Game.Shown("Menu"));
            Assert.False(Game.Shown("Track"));
            Assert.Contains("posted to LEADERBOARD_WV_HATCH", game.Log);
            Assert.True(PlayerPrefs.HasKey("ScoreLEADERBOARD_WV_HATCH"));
        }
    }

    /// <summary>
    /// C Cup race 1 takes its entry of 25 at the start (600 → 575) and races against YC COUPE.
    /// Winning pays 75 (575 → 650), counts one C Cup win, opens Race2 and lights Trophy1. The win
    /// count survives the restart.
    /// </summary>
    [Fact]
    public void CupRaceTakesTheEntryPaysOutAndOpensTheNextRace()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap Races ShowRaceList true", "tap Races ShowCCupMenu", "tap Races ShowStartRace true",
                "tap Race1 SetEntryArawdValue", "tap SceneControl CupRace");
            Assert.Equal(575f, Game.Coins);
            Assert.Equal("YC COUPE(Clone)", Game.Find("Enemy").name);

            game.Do("tick 5", "cross Player FinishLine", "tick 2", "tap SceneControl EndRace");

            Assert.Equal(650f, Game.Coins);
            Assert.Equal(1, scriptRaceMenu.Instance.ReturnRaceData.GetCup_C_Data);
            Assert.True(Game.Get<Button>("Race2").interactable);
            Assert.True(Game.Get<Image>("Trophy1").enabled);
            game.Restart();
            Assert.Equal(1, scriptRaceMenu.Instance.ReturnRaceData.GetCup_C_Data);
        }
    }

    /// <summary>
    /// One second after the paddle goes down, the needle reads 130, the engine pitch is 1.5 and the
    /// throttle is full. Shifting up two seconds later gives gear 1 and a Perfect shift.
    /// </summary>
    [Fact]
    public void InRaceControlsRevShiftMoveTheCameraStopTheOpponentAndSteer()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 2", "tap CarInput Paddle true", "tick 1");
            Assert.Equal(130f, scriptSpeedoMeter.Instance.NeedleAngle);
            Assert.Equal(1.5f, Game.Find("Player").GetComponentInChildren<GasMotor>().snd.pitch);
            Assert.Equal(1f, Game.Get<MobileInput>("CarInput").accel);
            Assert.Equal("paddlePressed", Game.Get<Image>("Paddle").sprite.name);
            game.Do("tick 2", "tap CarInput GearUp", "tap CarInput Paddle false");
            Assert.Equal(new[] { "1", "Perfect" }, new[] { Game.Text("GearNumber"), Game.Text("GoodPerfect") });
            Assert.Equal("paddle", Game.Get<Image>("Paddle").sprite.name);
            GasMotor motor = Game.Find("Player").GetComponentInChildren<GasMotor>();
            // With a pitch range of 0.5 to 1.5, a target of 1.5 puts the needle at 130 and a
            // target of 1 puts it at 65. This matches 130 × (target − min) / (max − min).
            motor.minPitch = 0.5f;
            motor.maxPitch = motor.targetPitch = 1.5f;
            game.Do("tick 0.02");
            Assert.Equal(130f, scriptSpeedoMeter.Instance.NeedleAngle, 3);
            motor.targetPitch = 1f;
            game.Do("tick 0.02");
            Assert.Equal(65f, scriptSpeedoMeter.Instance.NeedleAngle, 3);

            // The first tap moves the track camera onto the car's drive view, and the second turns
            // the drive view off.
            game.Do("tap SceneControl ChangeCameraView");
            Assert.Same(Game.Find("Player").GetComponent<scriptCarStartingStyle>().GetSetDriveCameraView, Game.Find("TrackCamera").transform.parent);
            game.Do("tap SceneControl ChangeCameraView");
            Assert.False(scriptSceneControl.Instance.DriveViewBool);

            // EnemyCaBreaks true cuts the opponent's throttle to 0 and applies full brake.
            game.Do("tap SceneControl EnemyCaBreaks true");
            Assert.Equal(new[] { 0f, 1f }, new[] { Game.Get<VehicleParent>("Enemy").accelInput, Game.Get<VehicleParent>("Enemy").brakeInput });

            // A tilt of 0.4 reaches the player's steering after one step.
            game.Do("tilt 0.4", "tick 0.02");
            Assert.Equal(0.4f, Game.Get<VehicleParent>("Player").steerInput);

            // The single Perfect shift is counted in PerfectShifts after the finish.
            game.Do("cross Player FinishLine", "tick 3");
            Assert.Equal("1", Game.Text("PerfectShifts"));
        }
    }

    /// <summary>
    /// Traffic stays hidden until the lights turn green at five seconds. The cross lines here hide
    /// TrafficCar1 and remove the opponent. After EndRace the traffic cars are left inactive.
    /// </summary>
    [Fact]
    public void TrafficShowsAtGreenHidesOnContactAndResetsAtTheEnd()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick 2");
            Assert.False(Game.Shown("TrafficCar1"));
            game.Do("tick 3");
            Assert.True(Game.Shown("TrafficCar1"));
            game.Do("cross TrafficCar1 Traffic");
            Assert.False(Game.Shown("TrafficCar1"));
            game.Do("cross Enemy Traffic");
            Assert.Null(Game.Find("Enemy"));
            game.Do("cross Player FinishLine", "tick 2", "tap SceneControl EndRace");
            Assert.False(Game.Find("TrafficCar2").activeSelf);
        }
    }

    /// <summary>
    /// With a car bought, the ad notice is still hidden at 410 s of play and shown by 415 s.
    /// </summary>
    [Fact]
    public void PlayTimeShowsTheAdNoticeAndTheSixHourBonusComesAfterItsDeadline()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tick 410");
            Assert.False(Game.Shown("SevenMinuteAdNotice"));
            game.Do("tick 5");
            Assert.True(Game.Shown("SevenMinuteAdNotice"));
            Assert.True(scriptTimmer.Instance.GetShowAdFor_50_Coins);

            // The first two taps add nothing. Once GetSetTime_6_Hours is set a minute in the past,
            // the next tap adds 10 coins (600 → 610) and shows SixHoursNotice.
            game.Do("tap Timer SixHoursCalculation");
            Assert.Equal(600f, Game.Coins);
            game.Do("tap Timer SixHoursCalculation");
            Assert.Equal(600f, Game.Coins);
            scriptJsonDataHandler.Instance.GetSetTime_6_Hours = DateTime.Now.AddMinutes(-1).ToString();
            game.Do("tap Timer SixHoursCalculation");
            Assert.Equal(610f, Game.Coins);
            Assert.True(Game.Shown("SixHoursNotice"));
        }
    }

    /// <summary>
    /// Without a car the leaderboard tap gives CarNotice; with WV HATCH selected, that car's own
    /// leaderboard is shown.
    /// </summary>
    [Fact]
    public void LeaderBoardIsShownForTheSelectedCar()
    {
        using (var game = new Game())
        {
            game.Do("tap Menu ShowLeaderBoard");
            Assert.True(Game.Shown("CarNotice"));
            game.BuyFirstCar();
            game.Do("tap Menu ShowLeaderBoard");
            Assert.Contains("leaderboard LEADERBOARD_WV_HATCH shown", game.Log);
        }
    }

    /// <summary>
    /// With Refuse set, sign-in fails and MatchNotice shows; with it cleared, the match starts on
    /// the track with the menu hidden. Refuse is static and the engine state is shared, so the test
    /// sets it back to false.
    /// </summary>
    [Fact]
    public void TurnBasedMatchStartsAfterSignInOrShowsTheNotice()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            GooglePlayGames.PlayGamesPlatform.Refuse = true;
            game.Do("tap TurnBase Login", "tick 0.02");
            Assert.True(Game.Shown("MatchNotice"));
            GooglePlayGames.PlayGamesPlatform.Refuse = false;
            game.Do("tap TurnBase Login", "tick 0.04");
            Assert.False(Game.Shown("Menu"));
            Assert.True(Game.Shown("Track"));
        }
    }

    [Fact]
    public void BannerIsRequestedShownAndHidden()
    {
        using (var game = new Game())
        {
            game.Do("tap Ads RequestBanner", "tap Ads ShowBanner", "tap Ads HideBanner");
            // Carriage returns are removed so the expected tail matches either line ending.
            Assert.EndsWith("banner hidden\nAds: banner YOUR_BANNER_AD_UNIT_ID loaded\nAds: banner shown\nAds: banner hidden\n", game.Log.Replace("\r", ""));
        }
    }

    /// <summary>
    /// DeleteAllPrefabs wipes the saved progress. After the restart coins are back to 1000, no car
    /// is selected and WV HATCH is unbought.
    /// </summary>
    [Fact]
    public void ResetProgressStartsTheGameAfresh()
    {
        using (var game = new Game())
        {
            game.BuyFirstCar();
            game.Do("tap Menu ShowOptionMenu", "tap SceneControl DeleteAllPrefabs");
            game.Restart();
            Assert.Equal("1000", Game.Text("CoinText"));
            Assert.Null(scriptJsonDataHandler.Instance.GetSetSelctedCar);
            Assert.False(Game.Car("WV HATCH").GetSetBuyBool);
        }
    }

    /// <summary>
    /// GetSetSelctedCar picks which car the other setters read and write. Values set for WV HATCH
    /// survive the restart, while YC COUPE, never set, reads gas 0.
    /// </summary>
    [Fact]
    public void PerCarSettingsAreKeptPerCarInPlayerPrefs()
    {
        using (var game = new Game())
        {
            DataCollection data = DataCollection.Instance;
            data.GetSetSelctedCar = Game.Find("WV HATCH").transform;
            data.GetSetSavedEngineInfo = new[] { 1, 2, 3 };
            data.GetSetGearRatio = new[] { 3.5f, 0.8f };
            data.GetSetGasSynthetic = true;
            data.GetSetGasInfo = 7;
            data.GetSetTopSpeed = 117.5f;
            data.SaveGetSetCoins = 123f;

            game.Restart();
            data = DataCollection.Instance;
            data.GetSetSelctedCar = Game.Find("WV HATCH").transform;
            Assert.Equal(new[] { 1, 2, 3 }, data.GetSetSavedEngineInfo);
            Assert.Equal(new[] { 3.5f, 0.8f }, data.GetSetGearRatio);
            Assert.True(data.GetSetGasSynthetic);
            Assert.Equal(7, data.GetSetGasInfo);
            Assert.Equal(117.5f, data.GetSetTopSpeed);
            Assert.Equal(123f, data.SaveGetSetCoins);
            data.GetSetSelctedCar = Game.Find("YC COUPE").transform;
            Assert.Equal(0, data.GetSetGasInfo);
        }
    }
}
