// Stand-in for the application server: answers every operation from its input and keeps the login and company per session.
using System;
using System.Linq;
using System.ServiceModel;
using KTlDiforBD.ServiceReference;

namespace AppServer
{
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
  public class AppServerService : IAppServerService
  {
    private string usuario;
    private string empresa = "";
    private string salidas = "";

    private void RequiereLogin()
    {
      if (usuario == null)
        throw new FaultException("Sesion sin login");
    }

    private static string Texto(object[] datos)
    {
      return datos == null ? "null" : datos.Length + ":" + string.Join("|", datos);
    }

    private static bool Vacio(object[] datos, int indice)
    {
      return datos == null || datos.Length <= indice || string.IsNullOrEmpty(Convert.ToString(datos[indice]));
    }

    public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
    {
      RequiereLogin();
      ErrorCount = 0;
      OwnerData = ProviderName + ":" + Delta;
      return null;
    }

    public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
    {
      RequiereLogin();
      RecsOut = Count;
      return ProviderName + ":" + CommandText + ":" + Texto(Params);
    }

    public object AS_DataRequest(string ProviderName, object[] Data)
    {
      RequiereLogin();
      return ProviderName + ":" + Texto(Data);
    }

    public object AS_GetProviderNames()
    {
      RequiereLogin();
      return "Proveedores de " + usuario;
    }

    public object AS_GetParams(string ProviderName, ref object OwnerData)
    {
      RequiereLogin();
      return ProviderName + ":" + OwnerData;
    }

    public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
    {
      RequiereLogin();
      return ProviderName + ":" + RequestType + ":" + Row;
    }

    public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
    {
      RequiereLogin();
      if (string.IsNullOrEmpty(CommandText))
        throw new FaultException("AS_Execute sin comando");
      OwnerData = ProviderName + ":" + CommandText + ":" + Params;
    }

    public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
    {
      pDataOUT = null;
      if (Vacio(pDataIN, 2) || Vacio(pDataIN, 3))
      {
        pStError = "Usuario o clave invalidos";
        return 1;
      }
      usuario = Convert.ToString(pDataIN[2]);
      pDataOUT = new object[] { "|" + pDataIN[0] };
      pStError = "";
      return 0;
    }

    public int Generic(object[] pDataIN, out object[] pDataOUT)
    {
      RequiereLogin();
      pDataOUT = pDataIN;
      return pDataIN.Length;
    }

    public DateTime BuscarFechaServidor()
    {
      RequiereLogin();
      return DateTime.Now;
    }

    public void ActualizarSalidas(string pStCodProg)
    {
      RequiereLogin();
      salidas = pStCodProg;
    }

    public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
    {
      RequiereLogin();
      pDataOUT = pArrPrograma.Select(p => (object)("/" + pStTipUsua + "/" + pStCodUsua + "/" + p + pStParams)).ToArray();
    }

    public int GenerarRMT(object[] pDataIN)
    {
      RequiereLogin();
      return Texto(pDataIN).Length;
    }

    public void AsignaEmpresa(object[] pDataIN)
    {
      RequiereLogin();
      empresa = Texto(pDataIN);
    }

    public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
    {
      RequiereLogin();
      pDataOUT = null;
      if (Vacio(pDataIN, 0))
      {
        pStError = "Sentencia SQL vacia";
        return 1;
      }
      pDataOUT = new object[] { pDataIN[0], usuario, empresa, salidas };
      pStError = "";
      return 0;
    }

    private int Responder(string nombre, object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      RequiereLogin();
      pDataOut = null;
      if (Vacio(pDataIn, 0))
      {
        pStError = nombre + ": sin datos";
        return 1;
      }
      pDataOut = new object[] { nombre }.Concat(pDataIn).ToArray();
      pStError = "";
      return 0;
    }

    public int VerificarExistenciaTabla(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("VerificarExistenciaTabla", pDataIn, out pDataOut, out pStError);
    }

    public int DeleteDetailDesign(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("DeleteDetailDesign", pDataIn, out pDataOut, out pStError);
    }

    public int DeleteLabelsOnDesign(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("DeleteLabelsOnDesign", pDataIn, out pDataOut, out pStError);
    }

    public int DeleteEditsOnDesign(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("DeleteEditsOnDesign", pDataIn, out pDataOut, out pStError);
    }

    public int DeleteTableOnDatabase(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("DeleteTableOnDatabase", pDataIn, out pDataOut, out pStError);
    }

    public int ActualizarEstrucuturaTablaDown(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("ActualizarEstrucuturaTablaDown", pDataIn, out pDataOut, out pStError);
    }

    public int ActualizarEstrucuturaTablaUP(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("ActualizarEstrucuturaTablaUP", pDataIn, out pDataOut, out pStError);
    }

    public int GenerarScriptForTable(object[] pDataIn, out object[] pDataOut, out string pStError)
    {
      return Responder("GenerarScriptForTable", pDataIn, out pDataOut, out pStError);
    }
  }
}
