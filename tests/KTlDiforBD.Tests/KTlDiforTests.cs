/*
 * Each test gets its own AppServer stub host on a free loopback port and its own KTlDifor
 * instance, and Dispose tears the host down. Login points the client at that host and logs in as
 * "ana"; most tests call it first because the stub refuses calls on a session without login. The
 * tests check the answers the stub builds from its inputs, how server faults and transport
 * failures reach the caller, and how the client acts once the host is closed and reopened.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KTlDiforBD;
using Xunit;

namespace KTlDiforBD.Tests
{
  public class KTlDiforTests : IDisposable
  {
    private const string SessionText = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
    /// <summary>
    /// Matches the table and design calls of KTlDifor so they can run in one loop;
    /// operation.Method.Name then equals the name the stub puts first in its answer.
    /// </summary>
    private delegate int TableOperation(object pDataIn, out object pDataOut, out string pStError);

    private readonly int port;
    private ServiceHost host;
    private readonly KTlDifor difor = new KTlDifor();

    public KTlDiforTests()
    {
      // Port 0 lets the system choose a free port; the listener is stopped at once so the stub
      // host can bind that port.
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      host = AppServer.Program.Open(port);
    }

    public void Dispose()
    {
      host.Abort();
    }

    private object[] Login(string clave = "secreto")
    {
      difor.Set_Appserver("localhost", port.ToString());
      object dataOut;
      string error;
      // The stub refuses an empty user (index 2) or key (index 3) with 1, and this assertion then
      // stops the test.
      Assert.Equal(0, difor.ProgramLogin(new object[] { "PRG", "U", "ana", clave }, out dataOut, out error));
      return (object[])dataOut;
    }

    [Fact]
    public void CallBeforeSetAppserverReachesCallerWithTheExceptionTypeName()
    {
      // Without Set_Appserver there is no channel, so the test expects the NullReferenceException
      // to arrive as a COMException whose message starts with that type's full name.
      COMException ex = Assert.Throws<COMException>(() => difor.AS_GetProviderNames());
      Assert.StartsWith(typeof(NullReferenceException).FullName, ex.Message);
      difor.Dispose();
    }

    [Fact]
    public void SetAppserverConnectsAndDisposeClosesTheChannel()
    {
      Login();
      // The stub appends the user it stored at login, so this text also shows the call used the
      // logged-in session.
      Assert.Equal("Proveedores de ana", difor.AS_GetProviderNames());
      difor.Dispose();
      Assert.Throws<COMException>(() => difor.BuscarFechaServidor());
    }

    [Fact]
    public void ProgramLoginAnswersZeroWithDataOneWithTheServerTextAndZeroOnTransportFailure()
    {
      // The stub answers "|" plus the program name at index 0, so "PRG" gives "|PRG".
      Assert.Equal("|PRG", Login()[0]);

      object dataOut;
      string error;
      Assert.Equal(1, difor.ProgramLogin(new object[] { "PRG", "U", "ana", "" }, out dataOut, out error));
      Assert.Equal("Usuario o clave invalidos", error);

      // With the host closed, login is expected to answer 0 with dataOut 0 and a non-empty error,
      // not the refusal code 1.
      host.Close();
      Assert.Equal(0, difor.ProgramLogin(new object[] { "PRG", "U", "ana", "secreto" }, out dataOut, out error));
      Assert.Equal(0, dataOut);
      Assert.False(string.IsNullOrEmpty(error));
    }

    [Fact]
    public void ProviderCallsReachTheServerWithWhatTheyWereGiven()
    {
      Login();
      object owner = "dueno";
      Assert.Equal("prov:dueno", difor.AS_GetParams("prov", ref owner));

      int recsOut;
      object parameters = new object[] { "a", "b" };
      // The stub writes Params as count:items joined by "|", so {"a","b"} gives "2:a|b". RecsOut
      // echoes Count, 5, and parameters comes back as "".
      Assert.Equal("prov:select:2:a|b", difor.AS_GetRecords("prov", 5, out recsOut, 0, "select", ref parameters, ref owner));
      Assert.Equal(5, recsOut);
      Assert.Equal("", parameters);

      Assert.Equal("prov:3:fila", difor.AS_RowRequest("prov", "fila", 3, ref owner));
      Assert.Equal("prov:1:dato", difor.AS_DataRequest("prov", new object[] { "dato" }));

      int errorCount;
      // The stub returns null, and the client is expected to hand it back as DBNull.Value.
      Assert.Equal(DBNull.Value, difor.AS_ApplyUpdates("prov", "delta", -1, out errorCount, ref owner));
      Assert.Equal(0, errorCount);
      Assert.Equal("prov:delta", owner);

      object executeParams = "p";
      difor.AS_Execute("prov", "update", ref executeParams, ref owner);
      Assert.Equal("prov:update:p", owner);
    }

    [Fact]
    public void DbNullAndNullInputsAreSentAsOneEmptyString()
    {
      Login();
      int recsOut;
      object parameters = DBNull.Value;
      object owner = null;
      // DBNull and null are each expected to go out as a one-element array holding "", which the
      // stub writes as "1:". A null CommandText leaves nothing between the colons.
      Assert.Equal("prov::1:", difor.AS_GetRecords("prov", 1, out recsOut, 0, null, ref parameters, ref owner));
      Assert.Equal("", parameters);

      Assert.Equal("prov:1:", difor.AS_DataRequest("prov", DBNull.Value));

      object dataOut;
      // Generic answers the array length, so the single "" gives 1.
      Assert.Equal(1, difor.Generic(DBNull.Value, out dataOut));
      Assert.Equal(new object[] { "" }, dataOut);
    }

    [Fact]
    public void SessionAndUtilityCallsAnswerFromTheirInput()
    {
      Login();
      difor.AsignaEmpresa(new object[] { "E01" });
      difor.ActualizarSalidas("SAL");
      object dataOut;
      string error;
      difor.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error);
      // The company is the stub's text of {"E01"}, "1:E01". AsignaEmpresa and ActualizarSalidas
      // must come before the SQL call because the stub keeps both values per session.
      Assert.Equal(new object[] { "select 1", "ana", "1:E01", "SAL" }, dataOut);

      // The stub answers its own DateTime.Now, so a minute either way is allowed.
      Assert.InRange(difor.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
      difor.BuscarPathProgramaArreglo(new object[] { "A", "B" }, "?x", "U", "ana", out dataOut);
      Assert.Equal(new object[] { "/U/ana/A?x", "/U/ana/B?x" }, dataOut);
      // The stub returns the length of "2:a|b", that is 5.
      Assert.Equal("2:a|b".Length, difor.GenerarRMT(new object[] { "a", "b" }));
      Assert.Equal(2, difor.Generic(new object[] { "g", 7 }, out dataOut));
      Assert.Equal(new object[] { "g", 7 }, dataOut);
    }

    [Fact]
    public void SqlAndTableStructureCallsAnswerZeroWithDataAndOneOnEmptyInput()
    {
      Login();
      object dataOut;
      string error;
      Assert.Equal(1, difor.EjecutarSQL(new object[] { "" }, out dataOut, out error));
      Assert.Equal("Sentencia SQL vacia", error);

      TableOperation[] operations = { difor.VerificarExistenciaTabla, difor.DeleteTableOnDatabase,
        difor.ActualizarEstrucuturaTablaDown, difor.ActualizarEstrucuturaTablaUP, difor.GenerarScriptForTable };
      foreach (TableOperation operation in operations)
      {
        // On a non-empty first item the answer is 0 with the operation name put first. An empty
        // first item gives 1 and "<name>: sin datos".
        Assert.Equal(0, operation(new object[] { "TABLA" }, out dataOut, out error));
        Assert.Equal(new object[] { operation.Method.Name, "TABLA" }, dataOut);
        Assert.Equal(1, operation(new object[] { "" }, out dataOut, out error));
        Assert.Equal(operation.Method.Name + ": sin datos", error);
      }
    }

    [Fact]
    public void DesignCleanUpCallsAnswerWithTheirOwnNameAndInput()
    {
      Login();
      object dataOut;
      string error;
      TableOperation[] operations = { difor.DeleteDetailDesign, difor.DeleteLabelsOnDesign, difor.DeleteEditsOnDesign };
      foreach (TableOperation operation in operations)
      {
        Assert.Equal(0, operation(new object[] { "DIS1" }, out dataOut, out error));
        Assert.Equal(new object[] { operation.Method.Name, "DIS1" }, dataOut);
      }
    }

    [Fact]
    public void AfterServerRestartRetryingCallsLogInAgainAndTimedOutWritesOrOthersReportTheExpiredSession()
    {
      Login();
      host.Close();
      host = AppServer.Program.Open(port);
      int recsOut;
      object parameters = "a";
      object owner = null;
      // The new host holds a new session without login, so this read succeeding means the client
      // logged in again and retried.
      Assert.Equal("prov:select:1:a", difor.AS_GetRecords("prov", 1, out recsOut, 0, "select", ref parameters, ref owner));

      // Under Mono a restart reaches the old channel as a timeout: writes must not be sent again.
      object dataOut;
      string error;
      int errorCount;
      Action[] calls = { () => difor.AS_ApplyUpdates("prov", "delta", -1, out errorCount, ref owner),
        () => difor.EjecutarSQL(new object[] { "update" }, out dataOut, out error), () => difor.Generic(new object[] { "g" }, out dataOut) };
      foreach (Action call in calls)
      {
        // Restarting before each call makes every call meet a fresh session that has no login.
        host.Close();
        host = AppServer.Program.Open(port);
        Assert.EndsWith(SessionText, Assert.Throws<COMException>(call).Message);
      }

      // A server that drops the connection fails the login inside the reconnect, which is raised.
      Login();
      host.Close();
      // This listener takes the same port, accepts one connection and closes it, so the login made
      // while reconnecting fails.
      TcpListener dropping = new TcpListener(IPAddress.Loopback, port);
      dropping.Start();
      dropping.AcceptTcpClientAsync().ContinueWith(accepted => accepted.Result.Close());
      Assert.Throws<COMException>(() => difor.AS_GetRecords("prov", 1, out recsOut, 0, "select", ref parameters, ref owner));
      dropping.Stop();
    }

    [Fact]
    public void ServerFaultReachesCallerWithTheServerText()
    {
      Login();
      object parameters = null;
      object owner = null;
      COMException ex = Assert.Throws<COMException>(() => difor.AS_Execute("prov", "", ref parameters, ref owner));
      // The message is expected to be exactly the fault text, with no type name in front as in the
      // NullReferenceException case.
      Assert.Equal("AS_Execute sin comando", ex.Message);
    }
  }
}
