using System;
using System.Runtime.InteropServices;
using KTlDiforBD;
using Xunit;

namespace KTlDiforBD.Tests
{
  public class KTlDiforTests
  {
    private readonly KTlDifor difor = new KTlDifor();

    [Fact]
    public void CallBeforeSetAppserverReachesCallerWithTheExceptionTypeName()
    {
      COMException ex = Assert.Throws<COMException>(() => difor.AS_GetProviderNames());
      Assert.StartsWith(typeof(NullReferenceException).FullName, ex.Message);
      difor.Dispose();
    }
  }
}
