/// <summary>
/// Holds the key name for the login reward-ad check.
/// </summary>
public static class M_ChanceToGetReviveShowCheck
{
    public const string strLoginSeeAdGetReward = "LoginSeeAdGetReward";
}
