/*
 * GetVariableValue turns a named migration variable into a decimal. Branch text "002" gives 2, a
 * null branch falls back to 1, and DefaultIdMoneda with a null branch gives 34.
 */
using ERP_Frontend.Shared.DTOs.Migration;
using Xunit;

namespace ERP.Tests.Library;

public class MigrationVariableResolverTests
{
    [Fact]
    public void GetVariableValue_GivesTheBranchAndDefaultsTheirFallbacks()
    {
        Assert.Equal(2m, MigrationVariableResolver.GetVariableValue(MigrationVariable.IdSucursal, 1, "002", 1));
        Assert.Equal(1m, MigrationVariableResolver.GetVariableValue(MigrationVariable.IdSucursal, 1, null, 1));
        Assert.Equal(34m, MigrationVariableResolver.GetVariableValue(MigrationVariable.DefaultIdMoneda, 1, null, 1));
    }
}
