/// <summary>
/// Lock state of a tag, which ProductService maps to its tamper headers.
/// </summary>
public enum TTLockType
{
    undefined = 0,
    locked = 1,
    unlocked = 2,
}
