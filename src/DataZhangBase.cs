/// <summary>
/// A row of ZhangBase.txt; BeanZhang.init sizes its guan list and boxState from it.
/// </summary>
public class DataZhangBase
{
	public int id;

	public string name;

	public int guanNum;

	public int boxNum;
}
