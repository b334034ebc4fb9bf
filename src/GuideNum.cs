/// <summary>
/// Names two guide steps by fixed numbers, 0 and 1.
/// </summary>
public enum GuideNum {
    EnterBigMenu = 0,
    FirstSelect_Resources = 1
}
