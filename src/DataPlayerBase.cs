/// <summary>
/// A row of PlayerBase.txt, looked up by list position rather than by id.
/// </summary>
public class DataPlayerBase
{
	public int id;

	public string name;
}
