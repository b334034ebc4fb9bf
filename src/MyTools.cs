/*
 * Gives the index of the current chapter's first level with state 0, or the last index when there
 * is none.
 */
using System.Collections.Generic;

public class MyTools
{
	public static int getCurNewGuanIndex()
	{
		List<BeanGuan> guan = GameBean.beanZhang[GameBean.zhangIndex].guan;
		for (int i = 0; i < guan.Count; i++)
		{
			if (guan[i].state == 0)
			{
				return i;
			}
		}
		// For example, states 1,1,1 give 2. An empty level list gives -1.
		return guan.Count - 1;
	}
}
