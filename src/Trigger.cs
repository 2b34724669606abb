/// <summary>
/// Two trigger values, Hidden and Animation, numbered zero and one.
/// </summary>
public enum Trigger
{
    Hidden = 0,
    Animation = 1,
}
