/// <summary>
/// A row of DayMission.txt; GameData draws up to five rows for the day.
/// </summary>
public class DataDayMission
{
	public int id;

	public string des;

	public string[] rwardType;

	public string[] rwardNum;
}
