/*
 * Purchase callbacks: store success and both validation results receive the transaction, while
 * PurchaseFailed receives none.
 */
using Boomlagoon.JSON;

using Branono;
using Branono.Services;

namespace Branono
{
	public interface IInAppPurchaseBuyProductDelegate
	{
		void PurchaseSucceeded(InAppPurchaseTransaction transaction);
		void PurchaseValidationSucceeded(InAppPurchaseTransaction transaction);
		void PurchaseValidationFailed(InAppPurchaseTransaction transaction);
		void PurchaseFailed();
	}
}
