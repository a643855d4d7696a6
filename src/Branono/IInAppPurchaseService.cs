using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// Access to the InAppPurchase service and its methods
	/// 
	/// 
	/// </summary>
	public interface IInAppPurchaseService
	{
		/// <summary>
		/// InAppPurchase products list
		/// </summary>
		List<InAppPurchaseProduct> ProductsList { get; }
		/// <summary>
		/// InAppPurchase products dictionnary
		/// </summary>
		Dictionary<string,InAppPurchaseProduct> ProductsDict { get; }
		/// <summary>
		/// Apple's Rate
		/// </summary>
		float AppleRate { get; }
		/// <summary>
		/// Euro's Rate
		/// </summary>
		float EuroRate { get; }
		/// <summary>
		/// Get Product Delegate
		/// </summary>
		IInAppPurchaseGetProductsDelegate GetProductsDelegate { get; set; }
		/// <summary>
		/// Buy Product Delegate
		/// </summary>
		IInAppPurchaseBuyProductDelegate BuyProductDelegate { get; set; }
		/// <summary>
		/// Consume Product Delegate
		/// </summary>
		IInAppPurchaseConsumeProductDelegate ConsumeProductDelegate { get; set; }
		/// <summary>
		/// Pending Transactions
		/// </summary>
		InAppPurchaseTransactionsContainer PendingTransactions { get; }
		/// <summary>
		/// Setup is Done
		/// </summary>
		bool IsSetupDone { get; }

		#region public methods
		/// <summary>
		/// Setup the services, set the product identifiers this app has.
		/// </summary>
		/// <param name="productIdentifiers">String array containing product identifiers</param>
		void Setup(string[] productIdentifiers);

		/// <summary>
		/// True if pluggin has initialised with the SDK, has correct API keys and stored the products (used to decide if the "parent" object should be destroyed)
		/// </summary>
		/// <value><c>true</c> if this instance is initialization done; otherwise, <c>false</c>.</value>
		bool IsInitializationDone { get; }
		/// <summary>
		/// Initialize this instance. Should be called ONLY after Setup(string[] productIdentifiers)
		/// </summary>
		void Initialize();
		/// <summary>
		/// Load the pending transactions
		/// </summary>
		void LoadPendingTransactions();
		/// <summary>
		/// Save the pending transactions
		/// </summary>
		void SavePendingTransactions();
		/// <summary>
		/// Validate all pending transactions (AppStorePurchaseValidationOperation)
		/// </summary>
		void ValidatePendingTransactions();
		/// <summary>
		/// Get all products informations from server
		/// </summary>
		void GetProductsInformations();
		/// <summary>
		/// Purchase a product with its identifier
		/// </summary>
		/// <param name="productId">Product id.</param>
		void Purchase(string productId);
		/// <summary>
		/// Purchase an Product Object
		/// </summary>
		/// <param name="product">Product.</param>
		void Purchase(InAppPurchaseProduct product);
		/// <summary>
		/// Restore purchases
		/// </summary>
		void Restore ();
		/// <summary>
		/// Get a product with its identifier
		/// </summary>
		/// <param name="productIdentifier">Product identifier.</param>
		InAppPurchaseProduct getProduct(string productIdentifier);
		/// <summary>
		/// Consume a product
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void Consume (InAppPurchaseTransaction transaction);
		/// <summary>
		/// Validate a Purchase with its transaction id
		/// Used by the client to revalidate a purchase (server side only)
		/// </summary>
		/// <param name="transactionId">Transaction identifier.</param>
		void ValidatePurchase (string transactionId);
		/// <summary>
		/// Closes the pending transaction
		/// </summary>
		/// <param name="transactionId">Transaction identifier.</param>
		void ClosePendingTransaction (string transactionId);
		/// <summary>
		/// Called when a purchase is done
		/// </summary>
		void PurchaseDone ();
		#endregion
	}
}
