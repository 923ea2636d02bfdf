// This file is auto-generated. Order of strings is not consistent across changes.
public static class GPGSIds {
    /// <summary>
    /// Each constant holds an achievement ID string, and all but one end in a carriage return, so
    /// any comparison against an incoming ID must include that character.
    /// </summary>
    public const string WV_HATCH = "ACHIEVEMENT_ID_WV_HATCH\r";
    public const string RL_SPORT = "ACHIEVEMENT_ID_RL_SPORT\r";
    public const string GV_COUPE = "ACHIEVEMENT_ID_GV_COUPE\r";
    public const string RM_COUPE = "ACHIEVEMENT_ID_RM_COUPE\r";
    public const string BS_SPORT = "ACHIEVEMENT_ID_BS_SPORT\r";
    public const string WG_COUPE = "ACHIEVEMENT_ID_WG_COUPE\r";
    public const string RT_HATCH = "ACHIEVEMENT_ID_RT_HATCH\r";
    public const string BL_COUPE = "ACHIEVEMENT_ID_BL_COUPE\r";
    public const string BS_SEDAN = "ACHIEVEMENT_ID_BS_SEDAN\r";
    public const string YF_HATCH = "ACHIEVEMENT_ID_YF_HATCH\r";
    public const string RV_SPORT = "ACHIEVEMENT_ID_RV_SPORT\r";
    public const string BB_COUPE = "ACHIEVEMENT_ID_BB_COUPE\r";
    public const string BM_HATCH = "ACHIEVEMENT_ID_BM_HATCH\r";
    public const string GR_SPORT = "ACHIEVEMENT_ID_GR_SPORT\r";
    /// <summary>
    /// This is the one value here with no trailing carriage return.
    /// </summary>
    public const string YV_SPORT = "ACHIEVEMENT_ID_YV_SPORT";
    public const string YC_COUPE = "ACHIEVEMENT_ID_YC_COUPE\r";
    public const string BN_SPORT = "ACHIEVEMENT_ID_BN_SPORT\r";
    public const string OA_SPORT = "ACHIEVEMENT_ID_OA_SPORT\r";
    public const string WL_SPORT = "ACHIEVEMENT_ID_WL_SPORT\r";
}
