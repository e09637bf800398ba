/// <summary>
/// Declares gameplay enums for boosts, drops, boxes, mission kinds, star ratings, targets and
/// sounds. ZombieController reads MissionType.KillZombie and plays clips by SoundType members.
/// SoundType pins every member to an explicit number in three contiguous runs: 0 to 41, 200 to 209
/// and 250 to 254. A new member therefore needs its own number and leaves the existing numbers
/// unchanged.
/// </summary>
public enum BoostType{
	Ammor25,
	Ammor50,
	Health25,
	Health50
}

public enum BoxType{
	Box,
	Gas
}

public enum MissionType{
	KillZombie,
	Time,
	Protect,
	Boss
}

public enum StarType{
	Star1,
	Star2,
	Star3
}

public enum TargetType{
	Player,
	People
}

public enum TypeDrop{
	Ammor25,
	Ammor50
}

public enum SoundType{
	ButtonClick = 0,
	BgMusic1 = 1,
	GunCon = 2,
	Hammer = 3,
	ChangeWeapon = 4,
	Coin = 5,
	EnemyHurt = 6,
	ShortGun = 7,
	Aka = 8,
	CoinDrop = 9,
	CaseBulletDrop = 10,
	Appear0 = 11,
	Appear1 = 12,
	Appear2 = 13,
	DieIce = 14,
	DieFire = 15,
	DieNormal0 = 16,
	DieNormal1 = 17,
	DieNormal2 = 18,
	ManHurt = 19,
	WomanHurt = 20,
	Win = 21,
	Lose = 22,
	BossAppear = 23,
	BossDie0 = 24,
	BossDie1 = 25,
	BossDie2 = 26,
	NotEnoughBullet = 27,
	HeroRotate = 28,
	Bom = 29,
	Helicopter = 30,
	ArenaFight = 31,
	BoxWoodHit0 = 32,
	BoxWoodHit1 = 33,
	BoxWoodHit2 = 34,
	BoxWoodSmash0 = 35,
	BoxWoodSmash1 = 36,
	BoxWoodSmash2 = 37,
	GunIce = 38,
	GunLazer = 39,
	RateStar1 = 40,
	BuySuccess = 41,
	Unlock = 200,
	WeaponUpgrade = 201,
	TimeUp = 202,
	ZombieInit = 203,
	SlideIn = 204,
	SlideOut = 205,
	GiftAppear = 206,
	RateStar2 = 207,
	RateStar3 = 208,
	TimeAlarm = 209,
	MenuMusic1 = 250,
	MenuMusic2 = 251,
	MenuMusic3 = 252,
	RocketFall = 253,
	DogPant = 254
}
