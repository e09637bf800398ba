/// <summary>
/// Holds the achievement ID strings as constants, one per achievement: finishing a task, killing a
/// boss, signing, killing zombies and upgrading a weapon.
/// </summary>
public static class GPGSIds
{
    public const string achievement_finishtask = "ACHIEVEMENT_FINISHTASK_ID";
    public const string achievement_killboss = "ACHIEVEMENT_KILLBOSS_ID";
    public const string achievement_signing = "ACHIEVEMENT_SIGNING_ID";
    public const string achievement_killzombies = "ACHIEVEMENT_KILLZOMBIES_ID";
    public const string achievement_upgradeweapon = "ACHIEVEMENT_UPGRADEWEAPON_ID";
}
