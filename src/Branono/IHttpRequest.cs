/*
 * Describes one HTTP request: URL, expected response type, header strings such as Authorization,
 * Accept and Language, a Parameters map, a separate Variables map and a raw body, each map with a
 * single-entry add method.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Boomlagoon.JSON;

namespace Branono
{
	public interface IHttpRequest 
	{
		string Url {get; set;}
		HttpResponseType Type {get; set;}
		string XPublic {get; set;}
		string Authorization {get; set;}
		string Method {get; set;}
		string Accept {get; set;}
		string ContentType {get; set;}
		string Language {get; set;}	
		Dictionary<string, string> Parameters {get; set;}
		void AddParameter(string key, string value);
		Dictionary<string, string> Variables {get; set;}
		void AddVariable(string key, string value);
		string Body {get; set;}
	}
}
