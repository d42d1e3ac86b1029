using Xunit;

namespace ERP.Tests.Service;

[Collection("Service")]
public class PrintStatusTests(ServiceFactory service)
{
    [Fact]
    public async Task PrintStatus_AnswersTrue()
    {
        var response = await service.CreateClient().GetStringAsync("/Print/Status");
        Assert.Equal("true", response);
    }
}
