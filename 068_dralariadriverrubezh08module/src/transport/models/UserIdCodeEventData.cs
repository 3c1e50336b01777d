/*
 * Pairs a RubezhEvent with a RubezhCard.IdentifierType value and holds no logic of its own.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct UserIdCodeEventData(RubezhEvent Event,
    RubezhCard.IdentifierType IdentifierType)
{
}
