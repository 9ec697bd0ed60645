/*
 * Hosts the test site folder in an ASP.NET application domain, feeds it hand-built requests, and
 * returns each response body as a string. Site creates the host lazily from the "site" folder next
 * to the test assembly. Because Host derives from MarshalByRefObject, calls on the returned
 * instance run inside that domain. Get and PostBack both go through Process. Process splits any
 * query string off the page path and hands HttpRuntime a Request worker that supplies the verb,
 * body and headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// Runs the pages of tests/site in an ASP.NET application host (the real page parser, compiler and life cycle),
	/// and posts a page back with its hidden fields the way a browser does.
	/// </summary>
	public class Host : MarshalByRefObject
	{
		static Host instance;

		public static Host Site
		{
			get
			{
				if (instance == null)
				{
					string dir = Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "site");
					// Created on first use only; later calls reuse this instance and its domain.
					instance = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", dir);
				}
				return instance;
			}
		}

		public const string Chrome = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";

		public string Get(string page, string agent = Chrome)
		{
			return this.Process(page, null, agent);
		}

		/// <summary>Posts the form of a page's output back with its hidden fields, plus the given fields.</summary>
		public string PostBack(string page, string html, IDictionary<string, string> fields, string agent = Chrome)
		{
			var form = new Dictionary<string, string>();
			// Matches every hidden input in the form the page renders it: name, then an optional
			// id, then an optional value. An input without a value posts as an empty string, and
			// values are HTML-decoded back to their plain text.
			foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\"(?: id=\"[^\"]*\")?(?: value=\"([^\"]*)\")?"))
				form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
			foreach (var f in fields)
				form[f.Key] = f.Value;
			var body = new StringBuilder();
			// Each field is URL-encoded and the pairs are joined with '&'. For example, a field a
			// with value "x y" becomes a=x+y.
			foreach (var f in form)
				body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
			return this.Process(page, body.ToString(), agent);
		}

		string Process(string page, string body, string agent)
		{
			string query = "";
			int q = page.IndexOf('?');
			if (q >= 0)
			{
				query = page.Substring(q + 1);
				page = page.Substring(0, q);
			}
			var output = new StringWriter();
			HttpRuntime.ProcessRequest(new Request(page, query, output, body, agent));
			return output.ToString();
		}

		class Request : SimpleWorkerRequest
		{
			readonly byte[] body;
			readonly string agent;

			public Request(string page, string query, TextWriter output, string body, string agent) : base(page, query, output)
			{
				this.body = body == null ? null : Encoding.UTF8.GetBytes(body);
				this.agent = agent;
			}

			public override string GetHttpVerbName()
			{
				// A null body means GET. Any body, even an empty one, makes the request a POST.
				return this.body == null ? "GET" : "POST";
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return this.body;
			}

			public override string GetKnownRequestHeader(int index)
			{
				if (index == HeaderUserAgent)
					return this.agent;
				// Content type and length are given only for POSTs, so the runtime reads the body
				// as form fields.
				if (this.body != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if (this.body != null && index == HeaderContentLength)
					return this.body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}
		}
	}
}
