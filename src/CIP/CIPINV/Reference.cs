using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace CIP.CIPINV
{
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	public class THeader
	{
		private string regionField;
		private string companyCodeField;
		private string sentinelField;
		private string productVersionField;
		private string versionField;
		private string transactionClassField;
		private string userIDField;
		private string passwordField;
		private string clientVersionField;
		private string remoteAddressField;
		private string remotePortField;
		private string tokenField;

		public string Region { get { return this.regionField; } set { this.regionField = value; } }
		public string CompanyCode { get { return this.companyCodeField; } set { this.companyCodeField = value; } }
		public string Sentinel { get { return this.sentinelField; } set { this.sentinelField = value; } }
		public string ProductVersion { get { return this.productVersionField; } set { this.productVersionField = value; } }
		public string Version { get { return this.versionField; } set { this.versionField = value; } }
		public string TransactionClass { get { return this.transactionClassField; } set { this.transactionClassField = value; } }
		public string UserID { get { return this.userIDField; } set { this.userIDField = value; } }
		public string Password { get { return this.passwordField; } set { this.passwordField = value; } }
		public string ClientVersion { get { return this.clientVersionField; } set { this.clientVersionField = value; } }
		public string RemoteAddress { get { return this.remoteAddressField; } set { this.remoteAddressField = value; } }
		public string RemotePort { get { return this.remotePortField; } set { this.remotePortField = value; } }
		public string Token { get { return this.tokenField; } set { this.tokenField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TUpdateInventoryLevelsRequest
	{
		private TInventoryLevel[] cIPInventoryLevelsField;

		[XmlArrayItem("InventoryLevel", IsNullable = false)]
		public TInventoryLevel[] CIPInventoryLevels { get { return this.cIPInventoryLevelsField; } set { this.cIPInventoryLevelsField = value; } }
	}

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	public class TInventoryLevel
	{
		private string stateField;
		private string typeField;
		private string cMFField;
		private string locationField;
		private string minLevelField;
		private string maxLevelField;

		public string State { get { return this.stateField; } set { this.stateField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string MinLevel { get { return this.minLevelField; } set { this.minLevelField = value; } }
		public string MaxLevel { get { return this.maxLevelField; } set { this.maxLevelField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	public class TGetInventoryLevelsResponse
	{
		private TInventoryLevel[] cIPInventoryLevelsField;

		[XmlArrayItem("InventoryLevel", IsNullable = false)]
		public TInventoryLevel[] CIPInventoryLevels { get { return this.cIPInventoryLevelsField; } set { this.cIPInventoryLevelsField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	public class TGetInventoryLevelsRequest
	{
		private string cMFField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TStatus2
	{
		private string typeField;
		private string indexField;
		private string serialField;
		private string statusField;
		private string statusDescriptionField;
		private string locationField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Index { get { return this.indexField; } set { this.indexField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
		public string StatusDescription { get { return this.statusDescriptionField; } set { this.statusDescriptionField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DesignerCategory("code")]
	public class TGetInventoryListRequest
	{
		private string cMFField;
		private string typeField;
		private string rangeQtyField;
		private string serialBeginningField;
		private string serialEndingField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string RangeQty { get { return this.rangeQtyField; } set { this.rangeQtyField = value; } }
		public string SerialBeginning { get { return this.serialBeginningField; } set { this.serialBeginningField = value; } }
		public string SerialEnding { get { return this.serialEndingField; } set { this.serialEndingField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TInventoryType
	{
		private string typeField;
		private string descriptionField;
		private string standardPackageField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Description { get { return this.descriptionField; } set { this.descriptionField = value; } }
		public string StandardPackage { get { return this.standardPackageField; } set { this.standardPackageField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	public class TGetInventoryTypesListRequest
	{
		private string stateField;

		public string State { get { return this.stateField; } set { this.stateField = value; } }
	}

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	public class TInventoryHistory
	{
		private string timeStampField;
		private string tranTypeField;
		private string stateField;
		private string agencyPONumberField;
		private string clientPONumberField;
		private string typeField;
		private string cMFField;
		private string locationField;
		private string nonSerializedFlagField;
		private string sequentialNumberField;
		private string serialField;
		private string statusField;
		private string createDateField;
		private string receiveDateField;
		private string statusChangeDateField;
		private string userIDField;
		private string userCMFField;
		private string itemsField;
		private string controlField;

		public string TimeStamp { get { return this.timeStampField; } set { this.timeStampField = value; } }
		public string TranType { get { return this.tranTypeField; } set { this.tranTypeField = value; } }
		public string State { get { return this.stateField; } set { this.stateField = value; } }
		public string AgencyPONumber { get { return this.agencyPONumberField; } set { this.agencyPONumberField = value; } }
		public string ClientPONumber { get { return this.clientPONumberField; } set { this.clientPONumberField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string NonSerializedFlag { get { return this.nonSerializedFlagField; } set { this.nonSerializedFlagField = value; } }
		public string SequentialNumber { get { return this.sequentialNumberField; } set { this.sequentialNumberField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
		public string CreateDate { get { return this.createDateField; } set { this.createDateField = value; } }
		public string ReceiveDate { get { return this.receiveDateField; } set { this.receiveDateField = value; } }
		public string StatusChangeDate { get { return this.statusChangeDateField; } set { this.statusChangeDateField = value; } }
		public string UserID { get { return this.userIDField; } set { this.userIDField = value; } }
		public string UserCMF { get { return this.userCMFField; } set { this.userCMFField = value; } }
		public string Items { get { return this.itemsField; } set { this.itemsField = value; } }
		public string Control { get { return this.controlField; } set { this.controlField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class THistoryRequest
	{
		private string sequentialNumberField;
		private string stateField;
		private string typeField;
		private string serialField;
		private string cMFField;

		public string SequentialNumber { get { return this.sequentialNumberField; } set { this.sequentialNumberField = value; } }
		public string State { get { return this.stateField; } set { this.stateField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	public class TUpdateNonserializedRequest
	{
		private string cMFField;
		private string typeField;
		private string absoluteQtyField;
		private string adjustmentQtyField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string AbsoluteQty { get { return this.absoluteQtyField; } set { this.absoluteQtyField = value; } }
		public string AdjustmentQty { get { return this.adjustmentQtyField; } set { this.adjustmentQtyField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	public class TUpdateInventory
	{
		private string stateField;
		private string agencyPONumberField;
		private string clientPONumberField;
		private string typeField;
		private string cMFField;
		private string locationField;
		private string nonserializedFlagField;
		private string sequentialNumberField;
		private string serialField;
		private string oldStatusField;
		private string newStatusField;
		private string createDateField;
		private string receiveDateField;
		private string statusChangeDateField;
		private string userIDField;
		private string userCMFField;
		private string itemsField;
		private string controlField;

		public string State { get { return this.stateField; } set { this.stateField = value; } }
		public string AgencyPONumber { get { return this.agencyPONumberField; } set { this.agencyPONumberField = value; } }
		public string ClientPONumber { get { return this.clientPONumberField; } set { this.clientPONumberField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string NonserializedFlag { get { return this.nonserializedFlagField; } set { this.nonserializedFlagField = value; } }
		public string SequentialNumber { get { return this.sequentialNumberField; } set { this.sequentialNumberField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string OldStatus { get { return this.oldStatusField; } set { this.oldStatusField = value; } }
		public string NewStatus { get { return this.newStatusField; } set { this.newStatusField = value; } }
		public string CreateDate { get { return this.createDateField; } set { this.createDateField = value; } }
		public string ReceiveDate { get { return this.receiveDateField; } set { this.receiveDateField = value; } }
		public string StatusChangeDate { get { return this.statusChangeDateField; } set { this.statusChangeDateField = value; } }
		public string UserID { get { return this.userIDField; } set { this.userIDField = value; } }
		public string UserCMF { get { return this.userCMFField; } set { this.userCMFField = value; } }
		public string Items { get { return this.itemsField; } set { this.itemsField = value; } }
		public string Control { get { return this.controlField; } set { this.controlField = value; } }
	}

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	public class TInventoryDetail
	{
		private string sequentialNumberField;
		private string serialField;
		private string statusField;

		public string SequentialNumber { get { return this.sequentialNumberField; } set { this.sequentialNumberField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TInventoryBatch
	{
		private string typeField;
		private string descriptionField;
		private string locationField;
		private string rangeQtyField;
		private string beginningSerialField;
		private string endingSerialField;
		private TInventoryDetail[] cIPInventoryDetailField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Description { get { return this.descriptionField; } set { this.descriptionField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string RangeQty { get { return this.rangeQtyField; } set { this.rangeQtyField = value; } }
		public string BeginningSerial { get { return this.beginningSerialField; } set { this.beginningSerialField = value; } }
		public string EndingSerial { get { return this.endingSerialField; } set { this.endingSerialField = value; } }

		[XmlArrayItem("InventoryDetail", IsNullable = false)]
		public TInventoryDetail[] CIPInventoryDetail { get { return this.cIPInventoryDetailField; } set { this.cIPInventoryDetailField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	public class TCIPInventory
	{
		private string stateField;
		private string agencyCMFField;
		private string cMFField;
		private TInventoryBatch[] cIPInventoryBatchField;

		public string State { get { return this.stateField; } set { this.stateField = value; } }
		public string AgencyCMF { get { return this.agencyCMFField; } set { this.agencyCMFField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }

		[XmlArrayItem("InventoryBatch", IsNullable = false)]
		public TInventoryBatch[] CIPInventoryBatch { get { return this.cIPInventoryBatchField; } set { this.cIPInventoryBatchField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DesignerCategory("code")]
	public class TGetInventoryRequest
	{
		private string agencyCMFField;
		private string cMFField;
		private string rangeOnlyField;
		private string statusField;
		private string typeField;
		private string locationField;

		public string AgencyCMF { get { return this.agencyCMFField; } set { this.agencyCMFField = value; } }
		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string RangeOnly { get { return this.rangeOnlyField; } set { this.rangeOnlyField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TGetInventoryBatchRequest
	{
		private string cMFField;
		private string typeField;
		private string orderQuantityField;
		private string locationField;
		private string statusField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string OrderQuantity { get { return this.orderQuantityField; } set { this.orderQuantityField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	public class TStatusItem
	{
		private string typeField;
		private string locationField;
		private string statusField;
		private string indexField;
		private string serialField;
		private string receiveDateField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
		public string Index { get { return this.indexField; } set { this.indexField = value; } }
		public string Serial { get { return this.serialField; } set { this.serialField = value; } }
		public string ReceiveDate { get { return this.receiveDateField; } set { this.receiveDateField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	public class TStatusCount
	{
		private string typeField;
		private string typeDescriptionField;
		private string locationField;
		private string statusField;
		private string statusDescriptionField;
		private string countsField;
		private string minField;
		private string maxField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string TypeDescription { get { return this.typeDescriptionField; } set { this.typeDescriptionField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
		public string StatusDescription { get { return this.statusDescriptionField; } set { this.statusDescriptionField = value; } }
		public string Counts { get { return this.countsField; } set { this.countsField = value; } }
		public string Min { get { return this.minField; } set { this.minField = value; } }
		public string Max { get { return this.maxField; } set { this.maxField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TGetInventoryStatusRequest
	{
		private string cMFField;
		private string typeField;
		private string locationField;
		private string statusField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string Status { get { return this.statusField; } set { this.statusField = value; } }
	}

	[Serializable]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TOrderType
	{
		private string typeField;
		private string descriptionField;
		private string locationField;
		private string standardPackageField;
		private string onHandField;
		private string onOrderField;
		private string minimumField;
		private string maximumField;

		public string Type { get { return this.typeField; } set { this.typeField = value; } }
		public string Description { get { return this.descriptionField; } set { this.descriptionField = value; } }
		public string Location { get { return this.locationField; } set { this.locationField = value; } }
		public string StandardPackage { get { return this.standardPackageField; } set { this.standardPackageField = value; } }
		public string OnHand { get { return this.onHandField; } set { this.onHandField = value; } }
		public string OnOrder { get { return this.onOrderField; } set { this.onOrderField = value; } }
		public string Minimum { get { return this.minimumField; } set { this.minimumField = value; } }
		public string Maximum { get { return this.maximumField; } set { this.maximumField = value; } }
	}

	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DesignerCategory("code")]
	public class TOrderTypeRequest
	{
		private string cMFField;
		private string stateField;

		public string CMF { get { return this.cMFField; } set { this.cMFField = value; } }
		public string State { get { return this.stateField; } set { this.stateField = value; } }
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.0.30319.225")]
	[XmlType(Namespace = "https://webservices.example/CIPINV.wsdl")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class TResult
	{
		private string codeField;
		private string messageField;
		private string tokenField;

		public string Code { get { return this.codeField; } set { this.codeField = value; } }
		public string Message { get { return this.messageField; } set { this.messageField = value; } }
		public string Token { get { return this.tokenField; } set { this.tokenField = value; } }
	}
}
