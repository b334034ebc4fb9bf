/// <summary>
/// One chengjiu entry's id, progress and state; ToJson writes every value as a quoted string.
/// </summary>
public class BeanChengjiu
{
	public int id;

	public int progress;

	public int state;

	public string ToJson()
	{
		return "{\"id\":\"" + id + "\",\"progress\":\"" + progress + "\",\"state\":\"" + state + "\"}";
	}
}
