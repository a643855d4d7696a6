/*
 * Global enum of cross-selling response events: data retrieved, displayed, closed.
 */
using UnityEngine;

	public enum CrossSellingResponseEvent
	{
		DATAS_RETRIEVED,
		DISPLAYED,
		CLOSED
	}
