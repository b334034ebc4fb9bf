/*
 * A saved collect entry; ToJson joins its process list with underscores under the key "progress",
 * e.g. [1,0,2] gives "1_0_2".
 */
using System.Collections.Generic;

public class BeanCollect
{
	public int id;

	public List<int> process = new List<int>();

	public string ToJson()
	{
		return "{\"id\":\"" + id + "\",\"progress\":\"" + string.Join("_", process) + "\"}";
	}
}
