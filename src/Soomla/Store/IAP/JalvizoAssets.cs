namespace Soomla.Store.IAP
{
/// <summary>
/// The store's goods: the five mallets.
/// </summary>
public class JalvizoAssets : IStoreAssets {
	public VirtualGood[] GetGoods(){
		return new VirtualGood[] {
			new VirtualGood("redmallet"),
			new VirtualGood("bluemallet"),
			new VirtualGood("purplemallet"),
			new VirtualGood("smgmallet"),
			new VirtualGood("sprmallet")
		};
	}
}
}
