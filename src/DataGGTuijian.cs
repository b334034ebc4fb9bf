/// <summary>
/// A row of GuoguanTuijian.txt naming one zhang and guan pair.
/// </summary>
public class DataGGTuijian
{
	public int zhang;

	public int guan;
}
