/// <summary>
/// A row of ShopItem.txt with an id and a name.
/// </summary>
public class DataShopItem
{
	public int id;

	public string name;
}
