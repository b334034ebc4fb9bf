/// <summary>
/// A row of PetBase.txt, looked up by list position rather than by id.
/// </summary>
public class DataPetBase
{
	public int id;

	public string name;
}
