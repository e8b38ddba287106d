// Stages in unlock order (ResultManager unlocks stage n after mission n). Scifi is the only stage the
// code names; the others are named by their place in that order.
public enum EnvironmentName
{
    Scifi,
    Stage2,
    Stage3,
    Stage4,
    Stage5,
    Stage6,
    Stage7
}
