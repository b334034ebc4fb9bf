/// <summary>
/// A row of Collect.txt holding a name and its getGuanID list.
/// </summary>
public class DataCollect
{
	public int id;

	public string name;

	public int[] getGuanID;
}
