using System.Linq.Expressions;
using LinqKit;

namespace dralaria.driver.elsys.module.service.db;

/// <summary>
/// Represents a database request builder.
/// </summary>
/// <typeparam name="T"></typeparam>
internal class DbRequestBuilder<T>
{
    /// <summary>
    /// The predicate expression.
    /// </summary>
    protected Expression<Func<T, bool>> Expression;

    /// <summary>
    /// Builders start from a complete predicate supplied by the static Create methods, and the And
    /// methods only ever narrow it.
    /// </summary>
    protected DbRequestBuilder(Expression<Func<T, bool>> expression)
    {
        Expression = expression;
    }

    /// <summary>
    /// Builds the predicate.
    /// </summary>
    /// <returns></returns>
    public Expression<Func<T, bool>> Build() => Expression;
}

/// <summary>
/// Represents a db request builder for Elsys controllers.
/// </summary>
/// <param name="expression"></param>
internal class ControllerDbRequestBuilder(Expression<Func<ElsysController, bool>> expression) : DbRequestBuilder<ElsysController>(expression)
{
    /// <summary>
    /// Create a new instance of the builder with the specified controller ID.
    /// </summary>
    /// <param name="controllerId"></param>
    /// <returns></returns>
    public static ControllerDbRequestBuilder Create(Guid controllerId) => new(PredicateBuilder.New<ElsysController>(x => x.Id == controllerId));
    /// <summary>
    /// Create a new instance of the builder with the specified IP address.
    /// </summary>
    /// <param name="ip"></param>
    /// <returns></returns>
    public static ControllerDbRequestBuilder Create(string ip) => new(PredicateBuilder.New<ElsysController>(x => x.IpAddress == ip));
}

/// <summary>
/// Represents a db request builder for Elsys devices.
/// </summary>
/// <param name="expression"></param>
internal class DeviceDbRequestBuilder(Expression<Func<ElsysDevice, bool>> expression) : DbRequestBuilder<ElsysDevice>(expression)
{
    /// <summary>
    /// Create a new instance of the builder with the specified controller ID.
    /// </summary>
    /// <param name="controllerId"></param>
    /// <returns></returns>
    public static DeviceDbRequestBuilder Create(Guid controllerId) => new(PredicateBuilder.New<ElsysDevice>(x => x.ControllerId == controllerId));

    /// <summary>
    /// Adds an AND condition to the request with the specified device ID.
    /// </summary>
    /// <param name="deviceId">The device ID to add.</param>
    /// <returns>The updated DeviceDbRequestBuilder instance.</returns>
    public DeviceDbRequestBuilder AndDeviceId(int deviceId)
    {
        // Each And narrows the existing predicate. Calling AndDeviceId(3) then AndDeviceId(4)
        // matches no device, because a device cannot have both numbers.
        Expression = Expression.And(x => x.DeviceId == deviceId);
        return this;
    }

    /// <summary>
    /// Adds an AND condition to the request with the specified device IDs.
    /// </summary>
    /// <param name="deviceIds">The device IDs to add.</param>
    /// <returns>The updated DeviceDbRequestBuilder instance.</returns>
    public DeviceDbRequestBuilder AnyDeviceIds(List<int> deviceIds)
    {
        // An empty list makes this filter match nothing. The list is captured, not copied, so it
        // is read when the query executes.
        Expression = Expression.And(x => deviceIds.Contains(x.DeviceId));
        return this;
    }
}

/// <summary>
/// Links are always scoped through their device, filtering on the device's controller and device
/// number rather than on columns of the link itself.
/// </summary>
internal class LinkDbRequestBuilder<T>(Expression<Func<T, bool>> expression): DbRequestBuilder<T>(expression)
    where T : ElsysLink
{
    public static LinkDbRequestBuilder<T> Create(Guid controllerId, int deviceId)
        => new(
            PredicateBuilder.New<T>(x =>x.Device.ControllerId == controllerId)
                .And(x => x.Device.DeviceId == deviceId)
        );
    /// <summary>
    /// An empty deviceIds list gives a Contains that matches nothing, so the query returns no rows
    /// rather than every link of the controller. The list is captured by reference, so changes to
    /// it before the query runs affect the filter.
    /// </summary>
    public static LinkDbRequestBuilder<T> Create(Guid controllerId, List<int> deviceIds)
        => new (
            PredicateBuilder.New<T>(x =>x.Device.ControllerId == controllerId)
                .And(x => deviceIds.Contains(x.Device.DeviceId))
        );

    /// <summary>
    /// Adds an AND condition to the request with the specified inner ID.
    /// </summary>
    /// <param name="innerId"></param>
    /// <returns></returns>
    public LinkDbRequestBuilder<T> AndInnerId(string innerId)
    {
        Expression = Expression.And(x => x.InnerId == innerId);
        return this;
    }

    /// <summary>
    /// Adds an AND condition to the request matching any of the specified inner IDs.
    /// </summary>
    /// <param name="innerIds"></param>
    public LinkDbRequestBuilder<T> AnyInnerId(List<string> innerIds)
    {
        // An empty innerIds list yields no rows. Combining this with AndInnerId requires both
        // conditions to hold.
        Expression = Expression.And(x => innerIds.Contains(x.InnerId));
        return this;
    }

    /// <summary>
    /// Adds an AND condition to the request with the specified outer ID.
    /// </summary>
    /// <param name="outerId"></param>
    /// <returns></returns>
    public LinkDbRequestBuilder<T> AndOuterId(int outerId)
    {
        Expression = Expression.And(x => x.OuterId == outerId);
        return this;
    }

    /// <summary>
    /// Adds an AND condition to the request matching any of the specified outer IDs.
    /// </summary>
    /// <param name="outerIds"></param>
    public LinkDbRequestBuilder<T> AnyOuterId(List<int> outerIds)
    {
        // An empty outerIds list yields no rows. The list is read when the query executes, not
        // when this call is made.
        Expression = Expression.And(x => outerIds.Contains(x.OuterId));
        return this;
    }
}
