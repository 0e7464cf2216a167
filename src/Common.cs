/// <summary>
/// Global tuning figures. Prices and cook, burn and walk times start at 0 and are copied in from
/// the database and PlayerPrefs (LoadData, InfoUpgrade, WorldmapControll) before a level runs.
/// </summary>
public static class Common
{
	#region Prices

	public static int BBQBeer_Price;
	public static int BBQChesse_Price;
	public static int BBQChili_Price;
	public static int BBQCorn_Price;
	public static int BBQCucumer_Price;
	public static int BBQLemon_Price;
	public static int BBQMeat_Price;
	public static int BBQShirmp_Price;
	public static int BBQSoup_Price;
	public static int BBQSuppose_Price;
	public static int Bap_Price;
	public static int Bittet_Price;
	public static int Bittet_Sauce_Price;
	public static int BunBurgerPrice;
	public static int BunHotdogPrice;
	public static int CocaPrice;
	public static int CoffeePrice;
	public static int CupcakePrice;
	public static int Duiga_Ketchup_Price;
	public static int Duiga_Price;
	public static int FishPrice;
	public static int Fish_SaucePrice;
	public static int Fish_VegiePrice;
	public static int HotdogPrice;
	public static int Khoaitay_Price;
	public static int LectucePrice;
	public static int LobsterPrice;
	public static int Lobster_LemonPrice;
	public static int Lobster_SaladPrice;
	public static int MangTay_Price;
	public static int MeatPrice;
	public static int PizzaPrice;
	public static int PotatoPrice;
	public static int RauDG_Price;
	public static int SHKem_Price;
	public static int SHSoup_Price;
	public static int S_CheesePrice;
	public static int S_SnackPrice;
	public static int SnackPrice;
	public static int SoupPrice;
	public static int TomatoPrice;
	public static int TuongPrice;
	public static int Votka_Price;

	#endregion

	#region Cook, burn and walk times (seconds)

	public static float BBQTimeBurntMeat;
	public static float BBQTimeBurntShirmp;
	public static float BBQTimeCookBeer;
	public static float BBQTimeCookMeat;
	public static float BBQTimeCookShirmp;
	public static float BBQTimeCookSoup;
	public static float TimeBurntBittet;
	public static float TimeBurntBurger;
	public static float TimeBurntDuiga;
	public static float TimeBurntFish;
	public static float TimeBurntHotdog;
	public static float TimeBurntLobster;
	public static float TimeCookBittet;
	public static float TimeCookBurger;
	public static float TimeCookCoca;
	public static float TimeCookCoffee;
	public static float TimeCookDuiga;
	public static float TimeCookFish;
	public static float TimeCookHotdog;
	public static float TimeCookLobster;
	public static float TimeCookPotato;
	public static float TimeCookSoup;
	public static float TimeCookSoupSH;
	public static float TimeCookVotka;
	public static float TimeRunChar;
	public static float TimeWalkChar;
	public static float TimeWalkCus;

	#endregion

	#region Spin wheel

	// SpinPack1..8: weight of each slice in percent; SpinRewardPack1..8: what it gives (pack 8 is
	// minutes of unlimited hearts); SpinWheelCoins: the price of a spin.
	public static int SpinPack1;
	public static int SpinPack2;
	public static int SpinPack3;
	public static int SpinPack4;
	public static int SpinPack5;
	public static int SpinPack6;
	public static int SpinPack7;
	public static int SpinPack8;
	public static int SpinRewardPack1;
	public static int SpinRewardPack2;
	public static int SpinRewardPack3;
	public static int SpinRewardPack4;
	public static int SpinRewardPack5;
	public static int SpinRewardPack6;
	public static int SpinRewardPack7;
	public static int SpinRewardPack8;
	public static int SpinWheelCoins;

	#endregion

	#region Map grid

	// Map lays out sizeMapX * sizeMapY walk nodes, row by row, from (posX, posY) in steps of
	// sizeWidth and sizeHeight canvas units.
	public static int sizeMapX = 28;
	public static int sizeMapY = 18;
	public static float sizeWidth = 40f;
	public static float sizeHeight = 40f;
	public static float posX = -620f;
	public static float posY = -340f;

	#endregion

	#region Walking routes

	// Per restaurant and layout (IPAD_/plain: burger, BBQIPAD_/BBQ_: BBQ, IPADS/S: seafood,
	// IPAD_SH/SH: steakhouse): [route][step] = index of a node of Map.LstNodePostion. A waiter's
	// route is picked by the index his station's button passes, and ends on the node where the
	// code looks for that station; a customer's ends on the node of the seat, bar or exit. The
	// steakhouse customers walk IPAD_/plain LstCusToStart, LstCus0ToBar and LstCus0ToChair.

	// BBQ stations by button index (the index in GameManage.LstItemClick; 22, 23 the two tables).
	static readonly int[] BBQStations = { 37, 37, 153, 153, 159, 159, 37, 37, 37, 37, 37, 45, 45, 45, 45, 45, 45, 40, 40, 40, 37, 37, 153, 159 };
	static readonly int[] BBQIPADStations = { 39, 39, 153, 153, 158, 158, 39, 39, 39, 39, 39, 45, 45, 45, 45, 45, 45, 39, 39, 39, 39, 39, 153, 158 };

	// Burger stations by button index (the index in GamePlay.ListProductObj; a chair's button passes its index in ListChairObj).
	static readonly int[] BurgerStations = { 36, 37, 38, 39, 40, 41, 42, 64, 66, 44, 45, 46, 47, 48, 49, 50 };

	// One route a station: a walk straight to its node.
	static int[][] Stations(params int[] ends)
	{
		int[][] routes = new int[ends.Length][];
		for (int i = 0; i < ends.Length; i++)
		{
			routes[i] = new[] { ends[i] };
		}
		return routes;
	}

	// Seafood stations by button index, in the areas where CharacterObject.CheckTargetActionSeafood looks for them (0 and 20,
	// 21 table 1, 22, 23 table 2; the snack, 14, on node 41 of the iPad).
	static readonly int[] SeafoodStations = { 125, 38, 38, 38, 38, 45, 45, 45, 45, 38, 38, 45, 45, 45, 45, 38, 38, 38, 13, 13, 125, 125, 131, 131, 45 };
	static readonly int[] SeafoodIPADStations = { 124, 39, 39, 39, 39, 44, 44, 44, 44, 39, 39, 44, 44, 44, 41, 39, 39, 39, 13, 13, 124, 124, 130, 130, 44 };
	// Steakhouse stations by button index (9, 10 the bar, 11 the meat pan, 12 the chicken pan, 13 drinks, 14 soup, 15-18 the
	// chairs, the rest the preparation points and the bin).
	static readonly int[] SteakhouseStations = { 40, 40, 40, 40, 40, 40, 40, 40, 40, 63, 63, 46, 49, 52, 43, 123, 123, 129, 129, 40 };
	static readonly int[] SteakhouseIPADStations = { 39, 39, 39, 39, 39, 39, 39, 39, 39, 62, 62, 45, 48, 51, 42, 122, 122, 128, 128, 39 };

	public static int[][] BBQIPAD_LstCharWaitToPoint = Stations(BBQIPADStations);
	public static int[][] BBQIPAD_LstFood1ToPoint = Stations(BBQIPADStations);
	public static int[][] BBQIPAD_LstPaymentToPoint = Stations(BBQIPADStations);
	public static int[][] BBQIPAD_LstPositionStart = { new[] { 206, 149 }, new[] { 206, 149 } };
	public static int[][] BBQIPAD_LstTable1ToPoint = Stations(BBQIPADStations);
	public static int[][] BBQIPAD_LstTable2ToPoint = Stations(BBQIPADStations);
	public static int[][] BBQIPAD_LstTypeCus0TakeABar = { new[] { 64 }, new[] { 66 } };
	public static int[][] BBQIPAD_LstTypeCus0TakeAChair = { new[] { 151 }, new[] { 155 }, new[] { 157 }, new[] { 161 } };
	public static int[][] BBQIPAD_LstTypeCusTakeExit = Stations(111, 111, 111, 111, 111, 111, 111);
	public static int[][] BBQ_LstCharWaitToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstFood1ToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstFood2ToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstPaymentToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstPositionStart = { new[] { 206, 149 }, new[] { 206, 149 } };
	public static int[][] BBQ_LstTable1ToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstTable2ToPoint = Stations(BBQStations);
	public static int[][] BBQ_LstTypeCus0TakeABar = { new[] { 91 }, new[] { 93 } };
	public static int[][] BBQ_LstTypeCus0TakeAChair = { new[] { 151 }, new[] { 155 }, new[] { 157 }, new[] { 161 } };
	public static int[][] BBQ_LstTypeCusTakeExit = Stations(111, 111, 111, 111, 111, 111, 111);
	public static int[][] IPADSLstCharWaitToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstFood1ToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstFood2ToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstFood3ToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstFood4ToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstFood5ToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstPaymentToPoint = Stations(SeafoodIPADStations);
	public static int[][] IPADSLstTypeCus0TakeABar = { new[] { 92 }, new[] { 94 } };
	public static int[][] IPADSLstTypeCusTakeExit = Stations(198, 198, 198, 198, 198, 198, 198);
	public static int[][] IPADS_LstPositionStart = { new[] { 206, 148 }, new[] { 206, 148 } };
	public static int[][] IPADS_LstTypeCus0TakeAChair = { new[] { 151 }, new[] { 155 }, new[] { 156 }, new[] { 159 } };
	public static int[][] IPAD_LstCharWaitToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstCus0ToBar = { new[] { 64 }, new[] { 66 } };
	public static int[][] IPAD_LstCus0ToChair = { new[] { 151 }, new[] { 154 }, new[] { 156 }, new[] { 159 } };
	public static int[][] IPAD_LstCusToStart = { new[] { 204, 149 }, new[] { 204, 149 } };
	public static int[][] IPAD_LstFood1ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstFood2ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstFood3ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstFood4ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstPaymentToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstPositionStart = { new[] { 206, 149 }, new[] { 206, 149 } };
	public static int[][] IPAD_LstTable1ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstTable2ToPoint = Stations(BurgerStations);
	public static int[][] IPAD_LstTypeCus0TakeABar = { new[] { 64 }, new[] { 66 } };
	public static int[][] IPAD_LstTypeCus0TakeAChair = { new[] { 152 }, new[] { 155 }, new[] { 157 }, new[] { 159 } };
	public static int[][] IPAD_LstTypeCusTakeExit = Stations(202, 202, 202, 202, 202, 202, 202);
	public static int[][] IPAD_SHLstCharWaitToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstFood1ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstFood2ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstFood3ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstFood4ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstFood5ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstPaymentToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstTable1ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstTable2ToPoint = Stations(SteakhouseIPADStations);
	public static int[][] IPAD_SHLstTypeCusTakeExit = Stations(193, 193, 193, 193, 193, 193, 193);
	public static int[][] LstCharWaitToPoint = Stations(BurgerStations);
	public static int[][] LstCus0ToBar = { new[] { 91 }, new[] { 93 } };
	public static int[][] LstCus0ToChair = { new[] { 151 }, new[] { 155 }, new[] { 158 }, new[] { 161 } };
	public static int[][] LstCusToStart = { new[] { 204, 149 }, new[] { 204, 149 } };
	public static int[][] LstFood1ToPoint = Stations(BurgerStations);
	public static int[][] LstFood2ToPoint = Stations(BurgerStations);
	public static int[][] LstFood3ToPoint = Stations(BurgerStations);
	public static int[][] LstPaymentToPoint = Stations(BurgerStations);
	public static int[][] LstPositionStart = { new[] { 206, 149 }, new[] { 206, 149 } };
	public static int[][] LstTypeCus0TakeABar = { new[] { 92 }, new[] { 94 } };
	public static int[][] LstTypeCus0TakeAChair = { new[] { 151 }, new[] { 155 }, new[] { 157 }, new[] { 161 } };
	public static int[][] LstTypeCusTakeExit = Stations(202, 202, 202, 202, 202, 202, 202);
	public static int[][] SHLstCharWaitToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstFood1ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstFood2ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstFood3ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstFood4ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstFood5ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstPaymentToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstTable1ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstTable2ToPoint = Stations(SteakhouseStations);
	public static int[][] SHLstTypeCusTakeExit = Stations(193, 193, 193, 193, 193, 193, 193);
	public static int[][] SLstCharWaitToPoint = Stations(SeafoodStations);
	public static int[][] SLstFood1ToPoint = Stations(SeafoodStations);
	public static int[][] SLstFood2ToPoint = Stations(SeafoodStations);
	public static int[][] SLstFood3ToPoint = Stations(SeafoodStations);
	public static int[][] SLstFood4ToPoint = Stations(SeafoodStations);
	public static int[][] SLstFood5ToPoint = Stations(SeafoodStations);
	public static int[][] SLstPaymentToPoint = Stations(SeafoodStations);
	public static int[][] SLstTypeCus0TakeABar = { new[] { 91 }, new[] { 93 } };
	public static int[][] SLstTypeCusTakeExit = Stations(198, 198, 198, 198, 198, 198, 198);
	public static int[][] S_LstPositionStart = { new[] { 206, 148 }, new[] { 206, 148 } };
	public static int[][] S_LstTypeCus0TakeAChair = { new[] { 151 }, new[] { 155 }, new[] { 157 }, new[] { 161 } };

	#endregion

	/// <summary>
	/// Price of a finished BBQ dish by order id, as the waiter's chain builds it: 1 beer, 2 meat
	/// with corn, 3 and 4 that with chili or sausage, 5 with both; 6 and 7 shrimp with cucumber or
	/// lemon, 8 with both; 9 soup, 10 cheese. The double-price booster doubles it.
	/// </summary>
	public static int GetPriceBBQ(int id)
	{
		return PriceBBQ(id) * (GameSetting.isNoPrice ? 2 : 1);
	}

	static int PriceBBQ(int id)
	{
		switch (id)
		{
		case 1:
			return BBQBeer_Price;
		case 2:
			return BBQMeat_Price + BBQCorn_Price;
		case 3:
			return BBQMeat_Price + BBQCorn_Price + BBQChili_Price;
		case 4:
			return BBQMeat_Price + BBQCorn_Price + BBQSuppose_Price;
		case 5:
			return BBQMeat_Price + BBQCorn_Price + BBQChili_Price + BBQSuppose_Price;
		case 6:
			return BBQShirmp_Price + BBQCucumer_Price;
		case 7:
			return BBQShirmp_Price + BBQLemon_Price;
		case 8:
			return BBQShirmp_Price + BBQCucumer_Price + BBQLemon_Price;
		case 9:
			return BBQSoup_Price;
		case 10:
			return BBQChesse_Price;
		}
		return 0;
	}

	/// <summary>
	/// Price of a finished seafood dish by order id: 1 drink, 2 to 4 fish with vegetables and
	/// sauce, 5 to 7 lobster with lemon and salad, 8 soup, 9 cheese, 10 snack. The double-price
	/// booster doubles it.
	/// </summary>
	public static int GetPriceSeafood(int id)
	{
		return PriceSeafood(id) * (GameSetting.isNoPrice ? 2 : 1);
	}

	static int PriceSeafood(int id)
	{
		switch (id)
		{
		case 1:
			return CocaPrice;
		case 2:
			return FishPrice;
		case 3:
			return FishPrice + Fish_VegiePrice;
		case 4:
			return FishPrice + Fish_VegiePrice + Fish_SaucePrice;
		case 5:
			return LobsterPrice;
		case 6:
			return LobsterPrice + Lobster_LemonPrice;
		case 7:
			return LobsterPrice + Lobster_LemonPrice + Lobster_SaladPrice;
		case 8:
			return SoupPrice;
		case 9:
			return S_CheesePrice;
		case 10:
			return S_SnackPrice;
		}
		return 0;
	}

	/// <summary>
	/// Price of a finished steakhouse dish by order id: 1 drink, 2 to 8 steak (Bittet1..7),
	/// 9 to 15 chicken (Duiga1..7), 16 soup, 17 cake. The seven plates of a main are: plain, each
	/// of its three sides alone, the first side with each of the others, and all three. The
	/// double-price booster doubles it.
	/// </summary>
	public static int GetPriceSteakhouse(int id)
	{
		return PriceSteakhouse(id) * (GameSetting.isNoPrice ? 2 : 1);
	}

	static int PriceSteakhouse(int id)
	{
		if (id >= 2 && id <= 8)
		{
			return Bittet_Price + GetPriceSides(id - 2, MangTay_Price, Bap_Price, Bittet_Sauce_Price);
		}
		if (id >= 9 && id <= 15)
		{
			return Duiga_Price + GetPriceSides(id - 9, RauDG_Price, Duiga_Ketchup_Price, Khoaitay_Price);
		}
		switch (id)
		{
		case 1:
			return Votka_Price;
		case 16:
			return SHSoup_Price;
		case 17:
			return SHKem_Price;
		}
		return 0;
	}

	static int GetPriceSides(int plate, int side1, int side2, int side3)
	{
		switch (plate)
		{
		case 1:
			return side1;
		case 2:
			return side2;
		case 3:
			return side3;
		case 4:
			return side1 + side2;
		case 5:
			return side1 + side3;
		case 6:
			return side1 + side2 + side3;
		}
		return 0;
	}
}
