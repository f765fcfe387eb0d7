/*
 * Runs one session against the application server through KTlDifor. It points the client at the
 * host and port, then logs in. Only if the login answers 0 does it run the SQL text (default
 * "select 1") and print the server date. A COMException from any call is printed and exits with 1;
 * fewer than four arguments exits with 2, and a normal run exits with 0.
 */
using System;
using System.Runtime.InteropServices;
using KTlDiforBD;

namespace KTlDiforBD.Example
{
  /// <summary>
  /// Hace la parte de un cliente COM: conecta, ingresa, ejecuta una sentencia SQL y cierra.
  /// Uso: HOST PORT USER PASSWORD [SQL]
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      if (args.Length < 4)
      {
        Console.Error.WriteLine("usage: HOST PORT USER PASSWORD [SQL]");
        return 2;
      }
      string sql = args.Length > 4 ? args[4] : "select 1";
      KTlDifor difor = new KTlDifor();
      try
      {
        difor.Set_Appserver(args[0], args[1]);
        object dataOut;
        string error;
        // The login array holds the program name, user type "U", user and password. ProgramLogin
        // puts data in dataOut on 0 and the text in error otherwise.
        int result = difor.ProgramLogin(new object[] { "EJEMPLO", "U", args[2], args[3] }, out dataOut, out error);
        Console.WriteLine("ProgramLogin: " + result + " " + (result == 0 ? Show(dataOut) : error));
        if (result == 0)
        {
          result = difor.EjecutarSQL(new object[] { sql }, out dataOut, out error);
          Console.WriteLine("EjecutarSQL: " + result + " " + (result == 0 ? Show(dataOut) : error));
          Console.WriteLine("BuscarFechaServidor: " + difor.BuscarFechaServidor());
        }
        difor.Dispose();
        return 0;
      }
      catch (COMException ex)
      {
        Console.WriteLine(ex.Message);
        return 1;
      }
    }

    private static string Show(object value)
    {
      // An object[] answer is joined with ", "; any other value goes through Convert.ToString.
      object[] values = value as object[];
      return values == null ? Convert.ToString(value) : string.Join(", ", values);
    }
  }
}
