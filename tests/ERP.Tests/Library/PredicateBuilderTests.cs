/*
 * And must merge two lambdas with different parameter names into one over a single parameter: 4
 * passes both, 3 fails the even test and -2 fails the positive test.
 */
using System.Linq.Expressions;
using ERP_Frontend.Shared.Utilities;
using Xunit;

namespace ERP.Tests.Library;

public class PredicateBuilderTests
{
    [Fact]
    public void And_HoldsOnlyWhenBothHold_OverOneParameter()
    {
        Expression<Func<int, bool>> positive = x => x > 0;
        Expression<Func<int, bool>> even = y => y % 2 == 0;

        var both = positive.And(even);

        Assert.Single(both.Parameters);
        var f = both.Compile();   // throws if the second lambda's parameter was left in the body
        Assert.True(f(4));
        Assert.False(f(3));
        Assert.False(f(-2));
    }
}
