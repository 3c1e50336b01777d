/*
 * Carries one changed value and its OID text from the read loops to the event stream.
 */
using Lextm.SharpSnmpLib;

namespace dralaria.driver.snmp.module.api.impl;

internal readonly record struct SnmpData(string Oid, ISnmpData Data);
