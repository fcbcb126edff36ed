namespace mmFundamental.InventoryUpdateService {
    using System.ServiceModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InventoryUpdateService.IInventoryUpdate")]
    public interface IInventoryUpdate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInventoryUpdate/GetTransactionRows", ReplyAction="http://tempuri.org/IInventoryUpdate/GetTransactionRowsResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(EntityKeyMember[]))]
        [System.ServiceModel.ServiceKnownType(typeof(StructuralObject))]
        [System.ServiceModel.ServiceKnownType(typeof(InventoryQueue[]))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetTransactionRowsResponse GetTransactionRows(GetTransactionRowsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInventoryUpdate/WriteUpdates", ReplyAction="http://tempuri.org/IInventoryUpdate/WriteUpdatesResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(StructuralObject))]
        [System.ServiceModel.ServiceKnownType(typeof(InventoryQueue[]))]
        [System.ServiceModel.ServiceKnownType(typeof(EntityKeyMember[]))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StoreResponse WriteUpdates(StoreInfo request);
    }
}
