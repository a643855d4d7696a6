/// <summary>
/// Steps of a cross-selling flow, from initialization to closing.
/// </summary>
public enum CrossSellingRequestEvent
{
	INITIALIZE,
	RETRIEVE_DATAS,
	DOWNLOAD_IMAGE,
	SHOW,
	CLICK,
	CLOSE	
}
