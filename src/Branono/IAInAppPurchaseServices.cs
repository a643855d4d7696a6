using System;
using System.Collections.Generic;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// BuyProduct Delegate
	/// </summary>
	public interface IInAppPurchaseBuyProductDelegate
	{
		/// <summary>
		/// Purchase Succeeded
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void PurchaseSucceeded(InAppPurchaseTransaction transaction);
		/// <summary>
		/// First Step of the Purchase - Purchase Validation Succeeded
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void PurchaseValidationSucceeded( InAppPurchaseTransaction transaction);
		/// <summary>
		/// Purchase Validation Failed 
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void PurchaseValidationFailed( InAppPurchaseTransaction transaction);
		/// <summary>
		/// Purchase Failed
		/// </summary>
		void PurchaseFailed();
	}

	/// <summary>
	/// ConsumeProduct Delegate
	/// </summary>
	public interface IInAppPurchaseConsumeProductDelegate
	{
		/// <summary>
		/// Consume Succeeded
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void ConsumeSucceeded(InAppPurchaseTransaction transaction);
		/// <summary>
		/// Consume Failed
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		void ConsumeFailed(InAppPurchaseTransaction transaction);
	}

	/// <summary>
	/// GetProducts Delegate
	/// </summary>
	public interface IInAppPurchaseGetProductsDelegate
	{
		/// <summary>
		/// Products Load Succeeded
		/// </summary>
		/// <param name="productsList">Products list.</param>
		void ProductsLoadSucceeded(List<InAppPurchaseProduct> productsList);
		/// <summary>
		/// Products Load Failed
		/// </summary>
		void ProductsLoadFailed();
	}
}
