/*
 * Numbers the base pack as zero and the extra packs one through eight.
 */
namespace CoreSystem.Asset
{
	public enum AssetSubPackID
	{
		Basis = 0,
		Pack1 = 1,
		Pack2 = 2,
		Pack3 = 3,
		Pack4 = 4,
		Pack5 = 5,
		Pack6 = 6,
		Pack7 = 7,
		Pack8 = 8
	}
}
