/*
 * View events for buying a product or closing the in-app popup.
 */
using Branono;

public enum ViewEvent
{
	INAPP_POPUP_PRODUCT_ROW_PRESS_BUY_BUTTON,
	INAPP_POPUP_PRESS_CLOSE_BUTTON
}
