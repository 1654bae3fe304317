// Stand-in for the five CIP services (CIPPOS, CIPINV, CMPM, CIPT49, CIPRpts), which cannot be had.
// This file: the program, the HTTP server and a generic SOAP 1.1 (document/literal, wrapped)
// dispatcher that reads and writes exactly the XML of the client's own proxy classes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CIPServices
{
	public static class Program
	{
		/// <summary>CIPServices.exe [port [data.xml]]: serves until it is stopped (Ctrl+C or kill).</summary>
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
			Server server = new Server(dataFile);
			server.Start(port);
			Console.WriteLine("CIP stand-in services, data " + dataFile + ":");
			foreach (string path in Server.Paths)
				Console.WriteLine("  http://127.0.0.1:" + port + path);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	/// <summary>The five services on http://127.0.0.1:{port}/, data in memory from the data file.</summary>
	public class Server
	{
		public static readonly string[] Paths = { "/CIPPOS", "/CIPINV", "/CMPM", "/CIPT49", "/CIPRpts" };

		readonly Store store;
		readonly Dictionary<string, Endpoint> endpoints;
		HttpListener listener;
		Thread thread;

		public Server(string dataFile)
		{
			store = Store.Load(dataFile);
			endpoints = new Dictionary<string, Endpoint>(StringComparer.OrdinalIgnoreCase)
			{
				{ "/CIPPOS", new Endpoint(typeof(CIP.CIPPOS.CIPPOS), new PosService(store)) },
				{ "/CIPINV", new Endpoint(typeof(CIP.CIPINV.CIPINV), new InvService(store)) },
				{ "/CMPM", new Endpoint(typeof(CIP.CIPCMPM.CMPM), new CmpmService(store)) },
				{ "/CIPT49", new Endpoint(typeof(CIP.CIPT49.CIPT49), new T49Service(store)) },
				{ "/CIPRpts", new Endpoint(typeof(CIP.CIPRpts.CIPRpts), new RptsService(store)) },
			};
		}

		public void Start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			thread = new Thread(Listen) { IsBackground = true, Name = "CIPServices" };
			thread.Start();
		}

		public void Stop()
		{
			if (listener == null)
				return;
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
			thread.Join(5000);
			listener = null;
		}

		void Listen()
		{
			HttpListener l = listener;
			while (l.IsListening)
			{
				HttpListenerContext context;
				try { context = l.GetContext(); }
				catch (Exception) { break; }
				ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
			}
		}

		void Handle(HttpListenerContext context)
		{
			Stopwatch watch = Stopwatch.StartNew();
			string path = context.Request.Url.AbsolutePath.TrimEnd('/');
			string operation = "-", outcome;
			int status = 200;
			byte[] answer;
			string contentType = "text/xml; charset=utf-8";
			try
			{
				Endpoint endpoint;
				if (!endpoints.TryGetValue(path, out endpoint))
				{
					status = 404;
					contentType = "text/plain; charset=utf-8";
					answer = Encoding.UTF8.GetBytes("No service at " + path + "\n");
					outcome = "404";
				}
				else
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					answer = endpoint.Dispatch(request, store, out operation, out outcome);
				}
			}
			catch (Exception error)
			{
				if (error is TargetInvocationException && error.InnerException != null)
					error = error.InnerException;
				status = 500;
				SoapException soapError = error as SoapException;
				answer = Soap.Fault("soap:" + (soapError != null ? soapError.Code.Name : "Server"), error.Message);
				outcome = "FAULT " + error.Message;
			}
			try
			{
				context.Response.StatusCode = status;
				context.Response.ContentType = contentType;
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.OutputStream.Close();
			}
			catch (Exception error)
			{
				outcome += " (answer not sent: " + error.Message + ")";
			}
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.HttpMethod + " " + path + " " + operation + " -> " + outcome + " (" + watch.ElapsedMilliseconds + " ms)");
		}
	}

	/// <summary>One service: the proxy class describes the operations, the service object does them.</summary>
	class Endpoint
	{
		readonly object service;
		readonly Dictionary<string, Operation> byRequestElement = new Dictionary<string, Operation>();

		public Endpoint(Type proxy, object service)
		{
			this.service = service;
			foreach (MethodInfo method in proxy.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				SoapDocumentMethodAttribute soap = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(method, typeof(SoapDocumentMethodAttribute));
				if (soap != null)
					byRequestElement[soap.RequestElementName] = new Operation(method, soap, service.GetType());
			}
		}

		public byte[] Dispatch(XmlDocument request, object gate, out string operation, out string code)
		{
			operation = "?";
			code = "";
			XmlElement body = request.DocumentElement == null ? null
				: request.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "Body" && e.NamespaceURI == Soap.EnvelopeNs);
			if (request.DocumentElement == null || request.DocumentElement.LocalName != "Envelope" || body == null)
				throw new SoapException("Not a SOAP 1.1 envelope", SoapException.ClientFaultCode);
			XmlElement call = body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
			Operation op;
			if (call == null || !byRequestElement.TryGetValue(call.LocalName, out op))
				throw new SoapException("Unknown request element " + (call == null ? "(none)" : call.LocalName), SoapException.ClientFaultCode);
			operation = op.Name;
			if (op.ServiceMethod == null)
				throw new SoapException("The stand-in does not offer " + op.Name, SoapException.ServerFaultCode);
			object[] answer;
			lock (gate)
				answer = op.Invoke(service, call);
			object result = answer[0];
			PropertyInfo codeProperty = result == null ? null : result.GetType().GetProperty("Code");
			code = codeProperty == null ? "" : (string)codeProperty.GetValue(result, null);
			return Soap.Envelope(writer => op.Response.Serialize(writer, answer));
		}
	}

	/// <summary>One operation: the request and response serialisers built from the proxy method.</summary>
	class Operation
	{
		public readonly string Name;
		public readonly MethodInfo ServiceMethod;
		public readonly XmlSerializer Request, Response;
		readonly ParameterInfo[] parameters;
		readonly Type[] responseTypes;

		public Operation(MethodInfo proxyMethod, SoapDocumentMethodAttribute soap, Type serviceType)
		{
			Name = proxyMethod.Name;
			parameters = proxyMethod.GetParameters();
			ServiceMethod = serviceType.GetMethod(Name, parameters.Select(p => p.ParameterType).ToArray());
			XmlReflectionMember[] inputs = parameters.Where(p => !p.IsOut)
				.Select(p => Member(p.Name, p.ParameterType, p)).ToArray();
			XmlReflectionMember[] outputs = new[] { Member("Result", proxyMethod.ReturnType, proxyMethod.ReturnTypeCustomAttributes) }
				.Concat(parameters.Where(p => p.IsOut).Select(p => Member(p.Name, p.ParameterType.GetElementType(), p))).ToArray();
			responseTypes = outputs.Select(m => m.MemberType).ToArray();
			XmlReflectionImporter importer = new XmlReflectionImporter();
			XmlMembersMapping requestMapping = importer.ImportMembersMapping(soap.RequestElementName, soap.RequestNamespace, inputs, true);
			XmlMembersMapping responseMapping = importer.ImportMembersMapping(soap.ResponseElementName, soap.ResponseNamespace, outputs, true);
			XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[] { requestMapping, responseMapping });
			Request = serializers[0];
			Response = serializers[1];
		}

		static XmlReflectionMember Member(string name, Type type, ICustomAttributeProvider attributes)
		{
			return new XmlReflectionMember { MemberName = name, MemberType = type, XmlAttributes = new XmlAttributes(attributes) };
		}

		/// <summary>Calls the service with the request's values; gives Result then the out values.</summary>
		public object[] Invoke(object service, XmlElement call)
		{
			object[] inputs = (object[])Request.Deserialize(new XmlNodeReader(call));
			object[] arguments = new object[parameters.Length];
			int next = 0;
			for (int i = 0; i < parameters.Length; i++)
				if (!parameters[i].IsOut)
					arguments[i] = next < inputs.Length ? inputs[next++] : null;
			object result = ServiceMethod.Invoke(service, arguments);
			List<object> answer = new List<object> { result };
			for (int i = 0; i < parameters.Length; i++)
				if (parameters[i].IsOut)
					answer.Add(arguments[i]);
			// The client calls Trim, Length or PadRight on the strings it gets, so none goes out null.
			for (int i = 0; i < answer.Count; i++)
			{
				if (answer[i] == null && responseTypes[i] == typeof(string))
					answer[i] = "";
				Soap.FillNulls(answer[i], 0);
			}
			return answer.ToArray();
		}
	}

	static class Soap
	{
		public const string EnvelopeNs = "http://schemas.xmlsoap.org/soap/envelope/";

		public static byte[] Envelope(Action<XmlWriter> writeBody)
		{
			MemoryStream stream = new MemoryStream();
			using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("soap", "Envelope", EnvelopeNs);
				writer.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
				writer.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
				writer.WriteStartElement("soap", "Body", EnvelopeNs);
				writeBody(writer);
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			return stream.ToArray();
		}

		public static byte[] Fault(string code, string message)
		{
			return Envelope(writer =>
			{
				writer.WriteStartElement("soap", "Fault", EnvelopeNs);
				writer.WriteElementString("faultcode", code);
				writer.WriteElementString("faultstring", message);
				writer.WriteEndElement();
			});
		}

		/// <summary>Sets every null string property of the CIP data objects in the graph to "".</summary>
		public static void FillNulls(object value, int depth)
		{
			if (value == null || depth > 8)
				return;
			Array array = value as Array;
			if (array != null)
			{
				foreach (object element in array)
					FillNulls(element, depth + 1);
				return;
			}
			Type type = value.GetType();
			if (type.Namespace == null || !type.Namespace.StartsWith("CIP."))
				return;
			foreach (PropertyInfo property in type.GetProperties())
			{
				if (!property.CanWrite || property.GetIndexParameters().Length > 0)
					continue;
				if (property.PropertyType == typeof(string))
				{
					if (property.GetValue(value, null) == null)
						property.SetValue(value, "", null);
				}
				else if (!property.PropertyType.IsValueType)
					FillNulls(property.GetValue(value, null), depth + 1);
			}
		}
	}
}
