using Soomla.Store;

/// <summary>
/// The store's assets for SoomlaStore.Initialize. goods are in the order Store.buyItem names them;
/// ids come from SoomlaFoo.purchaseIDs: [0] remove ads, [1] all flavours, [2] all.
/// </summary>
public class SoomlaTest : IStoreAssets {

	public static VirtualGood[] goods;

	public SoomlaTest (string[] ids) {
		goods = new VirtualGood[] {
			new LifetimeVG ("All Flavours", "Unlocks every flavour", ids[1]),
			new LifetimeVG ("Remove Ads", "Removes the ads", ids[0]),
			new LifetimeVG ("Unlock Everything", "All flavours and no ads", ids[2])
		};
	}

	public VirtualGood[] GetGoods () {
		return goods;
	}
}
