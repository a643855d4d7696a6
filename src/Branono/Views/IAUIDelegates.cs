/*
 * Callbacks for a dismissed native alert or an answered confirm view.
 */
namespace Branono.Views
{
		public interface IAlertViewDelegate
		{
				void				AlertViewDidDismiss ();
		}

		public interface	IConfirmViewDelegate
		{
				void				ConfirmViewDidConfirm ();
				void				ConfirmViewDidCancel ();
		}
}
