/*
 * A marker type with no members that every transport event implements.
 */
namespace dralaria.driver.cortex.module.transport.models;

public interface ITransportEvent;
