/*
 * Checks the SCM manager's argument validators directly, without a bus, and compares the property
 * paths of the errors in the order they are reported. Optional fields pass when absent but are
 * rejected when set to an empty string, and an enum value outside the defined ones, such as
 * (ServiceStartupType)9, is rejected.
 */
using Brivimex.Service.Scm.Dto;
using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Service.Scm.Manager.Validation;

namespace Brivimex.Service.Scm.Tests;

public class ValidatorTests
{
    [Fact]
    public void RegisterTakesItemsAndRejectsEmptyOptionalFieldsAndUnknownStartup()
    {
        var validator = new ServicesRegisterArgumentsValidator();

        var plain = validator.Validate(new ServicesRegisterArguments(new ServiceRegisterDto { PackageName = "archive" }));
        var none = validator.Validate(new ServicesRegisterArguments());
        var empty = validator.Validate(new ServicesRegisterArguments(new ServiceRegisterDto { PackageName = "archive", DesiredServiceName = "", Title = "", Description = "", Startup = (ServiceStartupType)9 }));

        Assert.True(plain.IsValid);
        // With no items at all, only the Items collection itself is reported.
        Assert.Equal(["Items"], none.Errors.Select(x => x.PropertyName));
        Assert.Equal(["Items[0].DesiredServiceName", "Items[0].Title", "Items[0].Description", "Items[0].Startup"], empty.Errors.Select(x => x.PropertyName));
    }

    [Fact]
    public void StopNamesTheServiceAndAGivenInstanceMustNotBeEmpty()
    {
        var validator = new ServicesStopArgumentsValidator();

        Assert.True(validator.Validate(new ServicesStopArguments([new ServiceStopDto { Name = "archive1" }, new ServiceStopDto { Name = "archive1", InstanceID = "1" }])).IsValid);
        // Each path carries the element index: an empty name in the first item gives
        // Items[0].Name, and an empty instance id in the second gives Items[1].InstanceID.
        Assert.Equal(["Items[0].Name", "Items[1].InstanceID"], validator.Validate(new ServicesStopArguments([new ServiceStopDto { Name = "" }, new ServiceStopDto { Name = "archive1", InstanceID = "" }])).Errors.Select(x => x.PropertyName));
    }
}
