/// <summary>
/// A row of Chengjiu.txt read by GameData: an id and its des text.
/// </summary>
public class DataChengjiu
{
	public int id;

	public string des;
}
