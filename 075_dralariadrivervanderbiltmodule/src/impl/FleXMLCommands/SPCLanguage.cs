/*
 * Language codes numbered 0 to 17 without gaps, plus Custom at 254. Any other int cast to this
 * enum has no name.
 */
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal enum SPCLanguage
{
    English_UK_Ireland = 0,
    Spanish = 1,
    French = 2,
    Italian = 3,
    Finnish = 4,
    English_USA = 5,
    French_Canada = 6,
    Swedish = 7,
    Norwegian = 8,
    Danish = 9,
    Czech = 10,
    Polish = 11,
    Romanian = 12,
    Dutch = 13,
    Russian = 14,
    German = 15,
    Portuguese = 16,
    Flemish = 17,
    Custom = 254
}
