/// <summary>
/// The saved state of one guan with three tiaozhan slots; ToJson joins each array with underscores,
/// e.g. {0,1,0} gives "0_1_0".
/// </summary>
public class BeanGuan
{
	public int id;

	public int state;

	public int[] tiaozhanState = new int[3];

	public int[] tiaozhanProgress = new int[3];

	public string ToJson()
	{
		return "{\"id\":\"" + id + "\",\"state\":\"" + state + "\",\"tiaozhanState\":\"" + string.Join("_", tiaozhanState) + "\",\"tiaozhanProgress\":\"" + string.Join("_", tiaozhanProgress) + "\"}";
	}
}
