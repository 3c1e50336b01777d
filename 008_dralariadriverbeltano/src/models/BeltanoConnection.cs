/*
 * Holds the address, port, credentials and certificate-check flag used to open a connection.
 */
namespace dralaria.driver.beltano.models;

public record BeltanoConnection(
    string Ip,
    ushort Port,
    string Login,
    string Password,
    bool CheckCertificate
    );
