/// <summary>
/// The game's scenes; a scene is loaded by this name.
/// </summary>
public enum Scene
{
    Start,
    Registration,
    MilitaryBase,
    Multiwave,
    MultiwaveDesert,
    Ladder,
    CutsceneOpening,
    Cutscene2,
    CutsceneFinal,
    CutsceneHypnosysPt1,
    CutsceneHypnosysPt2,
    CutsceneSpyResque,
    CutsceneCommandoReturn
}
