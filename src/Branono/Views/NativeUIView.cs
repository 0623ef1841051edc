/*
 * Contracts for native alert, confirm and spinner views and their callbacks; INativeUI holds both
 * delegates and also declares the same callback methods itself.
 */
using Facebook.MiniJSON;

namespace Branono.Views
{
	public interface IAlertViewDelegate
    {
        void AlertViewDidDismiss();
    }

    public interface IConfirmViewDelegate
    {
        void ConfirmViewDidConfirm();
        void ConfirmViewDidCancel();
    }

	public interface INativeUI
	{
		IAlertViewDelegate AlertViewDelegate { get; set; }
		IConfirmViewDelegate ConfirmViewDelegate { get; set; }

		// Call native methods
		void ShowAlertView(string title, string message, string buttonLabel);
		void ShowConfirmView(string title, string message, string confirmButtonLabel, string cancelButtonLabel);
		/// <summary>
		/// Spinners are shown and hidden by a string id.
		/// </summary>
		void ShowSpinner(string spinnerId);
		void HideSpinner(string spinnerId);

		// Events
		void AlertViewDidDismiss();
		void ConfirmViewDidConfirm();
		void ConfirmViewDidCancel();
	}
}
