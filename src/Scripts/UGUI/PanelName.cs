/// <summary>
/// Keys under which panels register with UIGameManager and are opened, closed or fetched.
/// </summary>
public enum PanelName
{
    StartImage,
    StartGamePanel,
    GamePanel,
    QuestionPanel,
    StageStrart,
    ChoiceLevelPanel,
    SectionPanel,
    ShowSectionQuestionPanel,
    RigthtPanel,
    NotPanel,
    SolvePanel,
    HintPanel,
    LogPanel,
    ConfigPanel
}
