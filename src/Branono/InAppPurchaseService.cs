/*
 * Callback contracts for consuming a purchase and for loading store products: consume callbacks
 * receive the transaction, and a successful load receives the product list.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

using Branono;
using Branono.Services;

namespace Branono
{
	public interface IInAppPurchaseConsumeProductDelegate
	{
		void ConsumeSucceeded(InAppPurchaseTransaction transaction);
		void ConsumeFailed(InAppPurchaseTransaction transaction);
	}

	public interface IInAppPurchaseGetProductsDelegate
	{
		void ProductsLoadSucceeded(List<InAppPurchaseProduct> productsList);
		void ProductsLoadFailed();
	}
}
