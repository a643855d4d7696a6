namespace Branono
{
	/// <summary>
	/// A product of the store (IInAppPurchaseService).
	/// </summary>
	public class InAppPurchaseProduct
	{
	}

	/// <summary>
	/// A purchase transaction (IInAppPurchaseService).
	/// </summary>
	public class InAppPurchaseTransaction
	{
	}

	/// <summary>
	/// The pending transactions (IInAppPurchaseService).
	/// </summary>
	public class InAppPurchaseTransactionsContainer
	{
	}
}
