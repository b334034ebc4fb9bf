/*
 * Loads a table from Resources under Json/ after dropping folder and extension: "PlayerBase.txt"
 * becomes "Json/PlayerBase".
 */
using System.IO;
using UnityEngine;

namespace BaseAsset
{
	public class JsonResourcesController
	{
		public TextAsset GetJsonTextByName(string fileName)
		{
			return Resources.Load("Json/" + Path.GetFileNameWithoutExtension(fileName), typeof(TextAsset)) as TextAsset;
		}
	}
}
