/// <summary>
/// The single object read from Gamebase.txt, holding powerMax and powerCDTIme.
/// </summary>
public class DataGamebase
{
	public int powerMax;

	public int powerCDTIme;
}
