/*
 * Declares the COM-visible contract that KTlDifor implements. Each member except Set_Appserver has
 * the same name as a web service operation but takes plain object parameters instead of typed
 * arrays, so COM callers can pass variants.
 */
using System.Runtime.InteropServices;


namespace KTlDiforBD
{
  /// <summary>
  /// The fixed Guid is the interface identifier COM clients bind to, so it must stay unchanged
  /// while registered clients use it.
  /// </summary>
  [ComVisible(true), Guid("875B84AE-5B4E-49A6-B44D-7C19BD25F93D")]
  public interface IKTlDifor
  {
    /// <summary>
    /// Must be called before any other member, because it creates the channel that all the others
    /// use.
    /// </summary>
    void Set_Appserver(string valueA, string valueB);
    int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
    int Generic(object pDataIN, out object pDataOUT);
    System.DateTime BuscarFechaServidor();
    void ActualizarSalidas(string pStCodProg);
    void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
    int GenerarRMT(object pDataIN);
    void AsignaEmpresa(object pDataIN);
    int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
    int VerificarExistenciaTabla(object pDataIn, out object pDataOut, out string pStError);
    int DeleteDetailDesign(object pDataIn, out object pDataOut, out string pStError);
    int DeleteLabelsOnDesign(object pDataIn, out object pDataOut, out string pStError);
    int DeleteEditsOnDesign(object pDataIn, out object pDataOut, out string pStError);
    int DeleteTableOnDatabase(object pDataIn, out object pDataOut, out string pStError);
    int ActualizarEstrucuturaTablaDown(object pDataIn, out object pDataOut, out string pStError);
    int ActualizarEstrucuturaTablaUP(object pDataIn, out object pDataOut, out string pStError);
    int GenerarScriptForTable(object pDataIn, out object pDataOut, out string pStError);
  }
}
