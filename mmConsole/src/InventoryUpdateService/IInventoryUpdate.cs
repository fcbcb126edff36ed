namespace mmConsole.InventoryUpdateService {
    using mmFundamental.InventoryUpdateService;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InventoryUpdateService.IInventoryUpdate")]
    public interface IInventoryUpdate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInventoryUpdate/GetTransactionRows", ReplyAction="http://tempuri.org/IInventoryUpdate/GetTransactionRowsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityKeyMember[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InventoryQueue[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StructuralObject))]
        GetTransactionRowsResponse GetTransactionRows(GetTransactionRowsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInventoryUpdate/WriteUpdates", ReplyAction="http://tempuri.org/IInventoryUpdate/WriteUpdatesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityKeyMember[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InventoryQueue[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StructuralObject))]
        StoreResponse WriteUpdates(StoreInfo request);
    }
}
