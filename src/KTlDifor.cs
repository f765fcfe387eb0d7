/*
 * Exposes a web service client to COM. Each public method sends its arguments to the operation of
 * the same name on the channel held in com. It first converts COM variants such as DBNull or boxed
 * arrays into the object[] shapes the contract expects, then copies the out values back.
 * Set_Appserver must run first: it records the connection arguments and builds the channel, and
 * ProgramLogin records its input so a later reconnect can log in again. On a
 * CommunicationException, the AS_ methods other than AS_Execute, and EjecutarSQL, call
 * InicializaServer to rebuild the channel and replay the login, then repeat the call once. Most
 * other failures surface as COMException text, and Dispose closes or aborts the channel.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KTlDiforBD.ServiceReference;
using KactusDiscovery;

namespace KTlDiforBD
{
  /// <summary>
  /// AutoDual exposes every public member, including the AS_ methods and Dispose, on a generated
  /// class interface for COM clients; the ProgId is the name COM clients use to create the object.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual),Guid("BEC1B2E8-9418-4046-B68C-FAB14F31469E"),
  ComVisible(true),
  ProgId("KTlDiforBD.KTlDifor")]
  public class KTlDifor : IKTlDifor,Midas.IAppServer,IDisposable
  {
    /// <summary>
    /// La variable com es la que invocará las operaciones del WS y este estará 
    /// al comienzo de cada página.
    /// </summary>
    private IAppServerService com;

    /// <summary>
    /// Input of the last ProgramLogin call, kept so that InicializaServer can replay the login
    /// after the channel is rebuilt.
    /// </summary>
    private object g_data_in;
    /// <summary>
    /// These two receive the output and the error text of a replayed login; InicializaServer reads
    /// them to decide whether the reconnect worked.
    /// </summary>
    private object g_data_out;
    private string g_Txterror;
    /// <summary>
    /// Arguments of the last Set_Appserver call, passed to it again when the channel is rebuilt.
    /// </summary>
    private string g_host;
    private string g_port;

    /// <summary>
    /// Esta propiedad sirve para almacenar el mensaje que se muestra cuando se supera el tiempo de duración de
    /// una sesión.
    /// </summary>
    private string Message
    {
      get { return "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente"; }
    }

    //*********************************************************
    //********* METODOS PROPIOS DE LA INTERFAZ IProvider
    //*********************************************************
    public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
    {
      object vObjGrabar;
      object vObjRegresar;

      // Set_Appserver must have run first: if com is null the call throws NullReferenceException,
      // and the last handler turns it into a COMException.
      try
      {
        // A null result is returned as DBNull.Value, which COM interop passes to the caller as a
        // Null variant rather than an empty reference.
        vObjGrabar = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
        if (vObjGrabar == null)
        {
          return System.DBNull.Value;
        }
        else
        {
          return vObjGrabar;
        }
      }
      catch (FaultException gEx)
      {
        // FaultException derives from CommunicationException, so this handler must stay ahead of
        // the next one; otherwise a server-side fault would trigger a reconnect and a second
        // attempt.
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        // InicializaServer replaces com and logs in again. If the re-login or the repeated call
        // fails, that exception leaves this method unwrapped, because it is thrown inside a catch
        // block.
        InicializaServer();
        vObjRegresar = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
        if (vObjRegresar == null)
        {
          return System.DBNull.Value;
        }
        else
        {
          return vObjRegresar;
        }
      }
      catch
      (TimeoutException timeoutException)
      {
        // After a timeout the connection is rebuilt but the updates are not sent again, because the
        // server may already have applied them. The timeout is reported as an expired session.
        InicializaServer();
        // The text is the type name followed directly by Message, with no separator, e.g.
        // System.TimeoutException and then the session text.
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        // Any other exception becomes a COMException whose text is its full type name joined to
        // its message.
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
    {

      // A null CommandText is sent as an empty string.
      if (CommandText == null)
        CommandText = "";
      // DBNull becomes an empty string, which the next step wraps, so the service receives the
      // array {""}.
      if (Params == System.DBNull.Value)
        Params = "";
      object[] vArrParams;
      // An object[] is passed as it is; any single value is wrapped, e.g. the integer 5 is sent as
      // {5}.
      if (Params is object[] && !(Params == System.DBNull.Value))
      {
        vArrParams = (object[])Params;
      }
      else
      {
        vArrParams = new object[1];
        vArrParams[0] = Params;
      }
      try
      {
        object vObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vArrParams, ref OwnerData);
        // After the call the caller's Params is set to an empty string; values the service returns
        // through vArrParams are not copied back.
        Params = "";
        return vObjRetorno;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        InicializaServer();
        object vObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vArrParams, ref OwnerData);
        Params = "";
        return vObjRetorno;
      }
      catch
      (TimeoutException)
      {
        // Unlike AS_ApplyUpdates, a timed-out read is repeated once after reconnecting.
        InicializaServer();
        object vObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref vArrParams, ref OwnerData);
        Params = "";
        return vObjRetorno;
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public object AS_DataRequest(string ProviderName, object Data)
    {
      object[] data;
      // Data must be DBNull or an object[]. The cast runs before the try block, so any other type
      // raises InvalidCastException without COMException wrapping. DBNull is sent as {""}.
      if (!(Data is System.DBNull))
        data = (object[])Data;
      else
      {
        data = new Object[1];
        data[0] = "";
      }

      try
      {
        return com.AS_DataRequest(ProviderName, data);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        InicializaServer();
        return com.AS_DataRequest(ProviderName, data);
      }
      catch
      (TimeoutException timeoutException)
      {
        // A timeout is neither retried nor followed by a reconnect here; only the session text is
        // reported.
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public object AS_GetProviderNames()
    {
      try
      {
        return com.AS_GetProviderNames();
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        // Same single reconnect-and-retry as the other provider reads; a second failure propagates
        // unwrapped.
        InicializaServer();
        return com.AS_GetProviderNames();
      }
      catch
      (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public object AS_GetParams(string ProviderName, ref object OwnerData)
    {
      try
      {
        return com.AS_GetParams(ProviderName, ref OwnerData);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        InicializaServer();
        return com.AS_GetParams(ProviderName, ref OwnerData);
      }
      catch
      (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
    {
      try
      {
        return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException)
      {
        InicializaServer();
        return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
      }
      catch
      (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
    {
      try
      {
        com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException cEx)
      {
        // AS_Execute does not reconnect: a communication error is reported with its own message,
        // without the type name or the session text.
        throw new COMException(cEx.Message);
      }
      catch
      (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }
    //********* FIN DE LA INTERFAZ IProvider

    /// <summary>
    /// Esta funcion loguea un usuario en el sistema.
    /// </summary>
    /// <param name="p_data_in">Dato IN que envía el CLIENTE al WS. p_data_in([0] = programa;[1] = tipo_usu;[2] = cod_usuario;[3] = clave). </param>
    /// <param name="p_data_out">Dato OUT que regresa el WS al cliente. p_data_out(0) = <BARRAS> + <DESCRIPCION EMPRESA>): Esto si el loggeo fue exitoso.</param>
    /// <param name="p_txtError">Devuelve la descripción del error.</param>
    /// <returns>Retorna 1 si hubo error en el proceso y 0 si no hubo error;</returns>
    public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
    {


      // Stored before the call, so the input is kept even when this login fails and
      // InicializaServer can replay it later.
      g_data_in = p_data_in;

      try
      {
        // p_data_in must be an object[]; an InvalidCastException here is reported by the last
        // handler as a COMException.
        object[] pDataIN = (object[])p_data_in;
        object[] pDataOUT;
        int pnRetorno = com.ProgramLogin(pDataIN, out pDataOUT, out p_txtError);
        p_data_out = pDataOUT;
        return pnRetorno;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch
      (CommunicationException gEx)
      {
        // Transport failures are returned rather than thrown: result 0, the boxed integer 0 in
        // place of the data array, and the exception text. Nothing is retried here, because
        // reconnecting would call back into this method.
        p_data_out = 0;
        p_txtError = gEx.Message;
        return 0;
      }
      catch
      (TimeoutException timeoutException)
      {
        p_data_out = 0;
        p_txtError = timeoutException.Message;
        return 0;
      }
      catch (Exception gEx)
      {
        // Unlike most methods here, the text of this COMException leaves out the type name.
        throw new COMException(gEx.Message);
      }
    }

    public int Generic(object pDataIN, out object pDataOUT)
    {
      object[] pData;
      // DBNull is sent as {""}; any other value must be an object[], and that cast sits outside
      // the try block.
      if (pDataIN is System.DBNull)
      {
        pData = new object[1];
        pData[0] = "";
      }
      else
        pData = (object[])pDataIN;

      try
      {
        object[] pDataOut;
        int nRetorno = com.Generic(pData, out pDataOut);
        pDataOUT = pDataOut;
        return nRetorno;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        // Communication errors are neither reconnected nor retried here; they are reported as an
        // expired session.
        throw new COMException(cEx.GetType().FullName + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + gEx.Message);
      }
    }

    public System.DateTime BuscarFechaServidor()
    {
      try
      {
        return com.BuscarFechaServidor();
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        // These methods put two spaces between the type name and the text, e.g.
        // System.ServiceModel.CommunicationException, two spaces, then the session text.
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }

    public void ActualizarSalidas(string pStCodProg)
    {
      try
      {
        com.ActualizarSalidas(pStCodProg);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }

    public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
    {
      try
      {
        // pArrPrograma must be an object[]; the array the service returns is handed back through
        // pDataOUT as a single object.
        object[] pPrograma = (object[])pArrPrograma;
        object[] pDataOut;
        com.BuscarPathProgramaArreglo(pPrograma, pStParams, pStTipUsua, pStCodUsua, out pDataOut);
        pDataOUT = pDataOut;
      }
      catch (FaultException gEx)
      {

        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int GenerarRMT(object pDataIN)
    {
      try
      {
        object[] pData = (object[])pDataIN;
        // The integer result of the service is returned unchanged; no out values exist for this
        // operation.
        return com.GenerarRMT(pData);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public void AsignaEmpresa(object pDataIN)
    {
      try
      {
        object[] pData = (object[])pDataIN;
        // Has no result; a failure is known only through the COMException.
        com.AsignaEmpresa(pData);
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    /// <summary>
    /// EjecutarSQL is the only non-provider operation that reconnects and retries on communication
    /// errors. A timeout reconnects without running the statement again, because it may already
    /// have run on the server.
    /// </summary>
    public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
    {
      try
      {
        object[] pData = (object[])pDataIN;
        object[] pDataOut;
        int pnRetorno = com.EjecutarSQL(pData, out pDataOut, out pStError);
        pDataOUT = pDataOut;
        return pnRetorno;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException)
      {
        InicializaServer();
        // The input is cast again because the first variable is scoped to the try block. The
        // repeated call's exceptions, including a failed re-login, reach the caller unwrapped.
        object[] pData = (object[])pDataIN;
        object[] pDataOut;
        int pnRetorno = com.EjecutarSQL(pData, out pDataOut, out pStError);
        pDataOUT = pDataOut;
        return pnRetorno;

      }
      catch (TimeoutException timeoutException)
      {
        InicializaServer();
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    /// <summary>
    /// This method and the table and design methods that follow share one pattern. Each casts the
    /// input to object[], calls the operation of the same name, and hands back its output array.
    /// Each reports every failure as a COMException without reconnecting.
    /// </summary>
    public int VerificarExistenciaTabla(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.VerificarExistenciaTabla(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int DeleteDetailDesign(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.DeleteDetailDesign(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int DeleteLabelsOnDesign(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.DeleteLabelsOnDesign(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int DeleteEditsOnDesign(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.DeleteEditsOnDesign(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int DeleteTableOnDatabase(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.DeleteTableOnDatabase(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    /// <summary>
    /// Down and UP differ only in the service operation they call.
    /// </summary>
    public int ActualizarEstrucuturaTablaDown(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.ActualizarEstrucuturaTablaDown(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    public int ActualizarEstrucuturaTablaUP(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.ActualizarEstrucuturaTablaUP(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    /// <summary>
    /// When any exception is thrown, the out values set by the service never reach the caller,
    /// because the method exits through the throw.
    /// </summary>
    public int GenerarScriptForTable(object pDataIn, out object pDataOut, out string pStError)
    {
      try
      {
        object[] a_pDataIn = (object[])pDataIn;
        object[] a_pDataOut;
        int a_pnResultado = com.GenerarScriptForTable(a_pDataIn, out a_pDataOut, out pStError);
        pDataOut = a_pDataOut;
        return a_pnResultado;
      }
      catch (FaultException gEx)
      {
        throw new COMException(gEx.Message);
      }
      catch (CommunicationException cEx)
      {
        throw new COMException(cEx.GetType().FullName + "  " + Message);
      }
      catch (TimeoutException timeoutException)
      {
        throw new COMException(timeoutException.GetType().FullName + "  " + Message);
      }
      catch (Exception gEx)
      {
        throw new COMException(gEx.GetType().FullName + "  " + gEx.Message);
      }
    }
    /// <summary>
    /// The channel is recreated from the last Set_Appserver arguments, then login is replayed from
    /// the stored input. A login result of 1 means error, and it is raised as a COMException. The
    /// old channel is aborted by Set_Appserver.
    /// </summary>
    private void InicializaServer()
    {
      Set_Appserver(this.g_host, this.g_port);
      // ProgramLogin answers 0 on a transport failure too, with the integer 0 in place of the data
      // array, so that case is raised as well instead of retrying without a login.
      if(ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1 || g_data_out is int)
      {
      	 // g_Txterror holds the service's error text for a refused login, or the exception text
      	 // for a transport failure. The retrying caller does not catch this exception.
      	 throw new COMException(g_Txterror);
      }
    }
    /// <summary>
    /// Este procedimiento es llamado a comienzo de cada programa para configurar (establecer)
    /// una nueva instancia de la variable com;
    /// </summary>
    public void Set_Appserver(string valueA, string valueB)
    {
      // Stored first so that InicializaServer can rebuild the same connection later.
      this.g_host = valueA;
      this.g_port = valueB;
      // The previous channel, if any, is aborted so that a reconnect does not leave it open.
      if (com != null)
        ((IClientChannel)com).Abort();
      // A new wrapper is built on each call and only its Channel is kept; the casts to
      // IClientChannel expect that channel to implement it.
      com = new ServiceWrapper<IAppServerService>(valueA, valueB).Channel;
    }

    private void OnChannelFaulted(Object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Este metodo cierra el canal de comunicación (le hace dispose) y es llamado a fin de página.
    /// </summary>
    public void Dispose()
    {
      if (com != null)
      {
        // Close on a faulted WCF channel throws, so a faulted channel is aborted instead. com
        // keeps the closed channel afterwards, and calls fail until Set_Appserver runs again.
        if (((IClientChannel)com).State == CommunicationState.Faulted)
        {
          ((IClientChannel)com).Abort();
        }
        else
        {
          ((IClientChannel)com).Close();
        }
      }
    }
  }
}
