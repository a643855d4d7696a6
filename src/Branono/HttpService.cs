/*
 * Contracts for sending HTTP requests with an optional result delegate; the namespaced delegate
 * carries a Name, the global component variant does not.
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono
{
	public interface IHttpServiceDelegate
	{
		void OnSuccessH(object result);
		void OnErrorH(string error);
		string Name {get; set;}
	}
	
	public interface IHttpService
	{
		void Send(IHttpRequest request, IHttpServiceDelegate serviceDelegate = null);
		GameObject Go {get; set;}
	}
}

public interface IHttpServiceDelegateComponent
{
	void OnSuccessH(object result);
	void OnErrorH(string error);
}
