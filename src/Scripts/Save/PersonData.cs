/// <summary>
/// String keys for saved progress, purchase and review state, each with the same prefix. isBuy and
/// isShow are written to PlayerPrefs by the purchase and review code; Over and First carry no
/// prefix.
/// </summary>
public class PersonData
{
    public const string maxJsonId = "ZTDZZ1maxJsonId";//当前最大可解题目数
    public const string maxStageId = "ZTDZZ1maxStageId";//当前最关卡题目数
    public const string maxSectionId = "ZTDZZ1maxSectionId";//当前最大小节关卡题目数
    public const string CurrentJsonId = "ZTDZZ1JsonId";//当前Json文档id数
    public const string CurrentStageId = "ZTDZZ1StageId";//当前关卡id
    public const string CurrentSectionId = "ZTDZZ1SectionId";//当前小节关卡id
    public const string isBuy = "ZTDZZ1isBuy";//是否购买去广告产品
    public const string isShow = "ZTDZZ1isShow";//是否已去评论
    public const string lastMaxStageId = "ZTDZZ1astMaxStageId";//上一次的最大关卡id
    public const string lastMaxSectionId = "ZTDZZ1lastMaxSectionId";//上一次的最大关卡子集id

    public const string Over = "Over";//制作json文档用，自封闭结尾的id标签
    public const string First = "First";//制作json文档用，多标签首标签
}
