/// <summary>
/// Holds identifier strings as public static readonly fields so callers can refer to them by name:
/// one leaderboard ID and twenty-three achievement IDs. The achievements come in groups: two visit
/// entries, six per-stage clear entries and six all-stage clear entries. The rest are four HANIWA
/// entries, four HIGH entries numbered 0 to 3, and one COMPLETE entry. Each value is a plain string
/// literal fixed when the class is first used, and the class has no behaviour of its own.
/// </summary>
public class ThiefGameCenterID
{
    public static readonly string leaderboard00 = "YOUR_LEADERBOARD_ID_00";
    
    public static readonly string DORTEDORVISIT  = "YOUR_ACHIEVEMENT_ID_VISIT_1";
    public static readonly string CHOGEVISIT    = "YOUR_ACHIEVEMENT_ID_VISIT_2";

    public static readonly string STAGE1CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE1CLEAR";
    public static readonly string STAGE2CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE2CLEAR";
    public static readonly string STAGE3CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE3CLEAR";
    public static readonly string STAGE4CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE4CLEAR";
    public static readonly string STAGE5CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE5CLEAR";
    public static readonly string STAGE6CLEAR   = "YOUR_ACHIEVEMENT_ID_STAGE6CLEAR";

    public static readonly string ALLSTAGE1CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE1CLEAR";
    public static readonly string ALLSTAGE2CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE2CLEAR";
    public static readonly string ALLSTAGE3CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE3CLEAR";
    public static readonly string ALLSTAGE4CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE4CLEAR";
    public static readonly string ALLSTAGE5CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE5CLEAR";
    public static readonly string ALLSTAGE6CLEAR= "YOUR_ACHIEVEMENT_ID_ALLSTAGE6CLEAR";

    public static readonly string HANIWA1      = "YOUR_ACHIEVEMENT_ID_HANIWA1";
    public static readonly string HANIWA2      = "YOUR_ACHIEVEMENT_ID_HANIWA2";
    public static readonly string HANIWA3      = "YOUR_ACHIEVEMENT_ID_HANIWA3";
    public static readonly string HANIWA4      = "YOUR_ACHIEVEMENT_ID_HANIWA4";

    public static readonly string HIGH0        = "YOUR_ACHIEVEMENT_ID_HIGH0";

    public static readonly string HIGH1        = "YOUR_ACHIEVEMENT_ID_HIGH1";
    public static readonly string HIGH2        = "YOUR_ACHIEVEMENT_ID_HIGH2";
    public static readonly string HIGH3        = "YOUR_ACHIEVEMENT_ID_HIGH3";

    public static readonly string COMPLETE     = "YOUR_ACHIEVEMENT_ID_COMPLETE";
}
