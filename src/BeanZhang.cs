/*
 * The saved state of one zhang and its guan, reset from a table row by init and written by ToJson
 * with each guan nested as an object.
 */
using System.Collections.Generic;

public class BeanZhang
{
	public int id;

	public int state;

	public int collectAwardState;

	public int[] boxState;

	public List<BeanGuan> guan = new List<BeanGuan>();

	public void init(DataZhangBase data)
	{
		id = data.id;
		state = 0;
		collectAwardState = 0;
		// There is one zero per box of the row, so a boxNum of 3 is written as "0_0_0".
		boxState = new int[data.boxNum];
		// Clearing first means a second init replaces the guan list rather than appending to it.
		guan.Clear();
		for (int i = 0; i < data.guanNum; i++)
		{
			BeanGuan beanGuan = new BeanGuan();
			// Guan ids count from 0 by their position in the list.
			beanGuan.id = i;
			guan.Add(beanGuan);
		}
	}

	public string ToJson()
	{
		List<string> guanJson = new List<string>();
		foreach (BeanGuan beanGuan in guan)
		{
			guanJson.Add(beanGuan.ToJson());
		}
		return "{\"id\":\"" + id + "\",\"state\":\"" + state + "\",\"collectAwardState\":\"" + collectAwardState + "\",\"boxState\":\"" + string.Join("_", boxState) + "\",\"guan\":[" + string.Join(",", guanJson) + "]}";
	}
}
