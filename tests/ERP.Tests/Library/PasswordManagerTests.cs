/*
 * Encode must not return the plain text, and Compare accepts only the exact original, so a change
 * of letter case is refused.
 */
using ERP_Backend.Auth;
using Xunit;

namespace ERP.Tests.Library;

public class PasswordManagerTests
{
    [Fact]
    public void Compare_AcceptsTheEncodedPassword_AndRejectsAnother()
    {
        var manager = new PasswordManager();
        var encoded = manager.Encode("Caja#2025");

        Assert.NotEqual("Caja#2025", encoded);
        Assert.True(manager.Compare("Caja#2025", encoded));
        Assert.False(manager.Compare("caja#2025", encoded));
    }
}
