/*
 * Defines the WCF service contract that the COM wrapper calls through its channel. Each operation
 * has a fixed SOAP action built from the contract namespace, the contract name IKTlDiforWCF and
 * the operation name, plus a matching Response reply action, so these strings must match the
 * server exactly. Arrays are typed object[] here, while the COM side receives plain object values
 * and converts them before calling. The attributes mark the interface as tool-generated code.
 */
namespace KTlDiforBD.ServiceReference {
    
    
    /// <summary>
    /// ConfigurationName is the name looked up in the client endpoint configuration.
    /// SessionMode.Required needs a binding that supports sessions; otherwise creating or opening
    /// the channel fails.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKTlDiforWCF", SessionMode=global::System.ServiceModel.SessionMode.Required)]
    public interface IAppServerService {
        
        /// <summary>
        /// ServiceKnownType(object[]) lets the serializer carry object[] values inside parameters
        /// typed object, such as Delta and OwnerData.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKTlDiforWCF/AS_ApplyUpdatesResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        /// <summary>
        /// Params is typed object[] here, which is why the COM method AS_GetRecords wraps single
        /// values before calling.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_GetRecords", ReplyAction="http://kactus/IKTlDiforWCF/AS_GetRecordsResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        /// <summary>
        /// Data is object[]; the COM side sends {""} when it receives DBNull.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_DataRequest", ReplyAction="http://kactus/IKTlDiforWCF/AS_DataRequestResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKTlDiforWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_GetParams", ReplyAction="http://kactus/IKTlDiforWCF/AS_GetParamsResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_RowRequest", ReplyAction="http://kactus/IKTlDiforWCF/AS_RowRequestResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        /// <summary>
        /// Params and OwnerData are ref, so the reply carries their new values back into the
        /// caller's variables.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AS_Execute", ReplyAction="http://kactus/IKTlDiforWCF/AS_ExecuteResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        /// <summary>
        /// Returns the login result code, with the output data and the error text as out
        /// parameters; the wrapper treats 1 as an error.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/ProgramLogin", ReplyAction="http://kactus/IKTlDiforWCF/ProgramLoginResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        /// <summary>
        /// Generic has no error-text out parameter, so it returns only a code and the output array.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/Generic", ReplyAction="http://kactus/IKTlDiforWCF/GenericResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        /// <summary>
        /// Takes no parameters and returns a DateTime; no known type is declared for it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKTlDiforWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/ActualizarSalidas", ReplyAction="http://kactus/IKTlDiforWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        /// <summary>
        /// Returns nothing directly; its result arrives through the out array.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKTlDiforWCF/BuscarPathProgramaArregloResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/GenerarRMT", ReplyAction="http://kactus/IKTlDiforWCF/GenerarRMTResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/AsignaEmpresa", ReplyAction="http://kactus/IKTlDiforWCF/AsignaEmpresaResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        /// <summary>
        /// EjecutarSQL and the operations below share one shape: an object[] in, an object[] and
        /// error text out, and an integer code returned.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/EjecutarSQL", ReplyAction="http://kactus/IKTlDiforWCF/EjecutarSQLResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/VerificarExistenciaTabla", ReplyAction="http://kactus/IKTlDiforWCF/VerificarExistenciaTablaResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int VerificarExistenciaTabla(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/DeleteDetailDesign", ReplyAction="http://kactus/IKTlDiforWCF/DeleteDetailDesignResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int DeleteDetailDesign(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/DeleteLabelsOnDesign", ReplyAction="http://kactus/IKTlDiforWCF/DeleteLabelsOnDesignResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int DeleteLabelsOnDesign(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/DeleteEditsOnDesign", ReplyAction="http://kactus/IKTlDiforWCF/DeleteEditsOnDesignResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int DeleteEditsOnDesign(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/DeleteTableOnDatabase", ReplyAction="http://kactus/IKTlDiforWCF/DeleteTableOnDatabaseResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int DeleteTableOnDatabase(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        /// <summary>
        /// Down and UP have the same signature and differ only in their action names.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/ActualizarEstrucuturaTablaDown", ReplyAction="http://kactus/IKTlDiforWCF/ActualizarEstrucuturaTablaDownResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ActualizarEstrucuturaTablaDown(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/ActualizarEstrucuturaTablaUP", ReplyAction="http://kactus/IKTlDiforWCF/ActualizarEstrucuturaTablaUPResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ActualizarEstrucuturaTablaUP(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        /// <summary>
        /// Like every operation here, it is request-reply: the client waits for the reply action
        /// before the out values are filled.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKTlDiforWCF/GenerarScriptForTable", ReplyAction="http://kactus/IKTlDiforWCF/GenerarScriptForTableResponse")]
        [global::System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarScriptForTable(object[] pDataIn, out object[] pDataOut, out string pStError);
    }
    
}
