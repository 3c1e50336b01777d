/*
 * Converts API models for branches, doors, controllers, inputs, outputs and readers into nodes.
 * Each node carries an internal type, a header with id and name, optional initial states and a
 * settings dictionary. The settings keys are the same strings the unit classes read through their
 * constants, such as api_id, branch_id and mac. Branch and door nodes take their children from the
 * caller, and the other node types are leaves.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.interfaces;

namespace dralaria.driver.solderel.module.utils;

internal static class NodeExtension
{
    /// <summary>
    /// No States are set. BranchUnit's only state is IDLE.
    /// </summary>
    internal static INode GetBranchNode(this Branch x, IEnumerable<INode> children) =>
        new Node {
            InternalType = "DRALARIA_SOLDEREL_BRANCH",
            Head = new Header {
                Id = x.ID,
                Name = x.Name
            },
            Settings = new Dictionary<string, object> {
                { "api_id", x.ID },
                { "api_name", x.Name },
                { "company_id", x.CompanyID },
                { "company_name", x.CompanyName }
            },
            Children = children
        };
    
    /// <summary>
    /// States holds one entry per DoorUnit state group, position first and lock second. DoorStatus
    /// true maps to OPEN and false to CLOSED. LockStatus 0 maps to NORMAL, 1 to LOCKED, and any
    /// other value, e.g. 2 or -1, to UNLOCKED. UNKNOWN, HELD and FORCED never come from this
    /// method.
    /// </summary>
    internal static INode GetDoorNode(this DoorStatusInfo x, IEnumerable<INode> children) =>
        new Node {
            InternalType = "DRALARIA_SOLDEREL_DOOR",
            Head = new Header {
                Id = x.ID,
                Name = x.DoorName
            },
            States = new[] {
                x.DoorStatus
                    ? "OPEN"
                    : "CLOSED",
                x.LockStatus switch {
                    0 => "NORMAL",
                    1 => "LOCKED",
                    _ => "UNLOCKED"
                }
            },
            Settings = new Dictionary<string, object> {
                { "api_id", x.ID },
                { "api_name", x.DoorName },
                { "branch_id", x.Branchid },
                { "branch_name", x.BranchName },
                { "mac", x.MAC },
            },
            Children = children
        };
    
    /// <summary>
    /// ToUpper makes the comparison ignore case, so "Connected" gives CONNECTED, and any other
    /// text, including an empty string, gives DISCONNECTED. IID serves as both the header id and
    /// api_id.
    /// </summary>
    internal static INode GetControllerNode(this ControllerDetails x) =>
	    new Node {
		    InternalType = "DRALARIA_SOLDEREL_CONTROLLER",
		    Head = new Header {
			    Id = x.IID,
			    Name = x.Name
		    },
		    States = new[] {
			    x.ControllerStatus.ToUpper() == "CONNECTED"
				    ? "CONNECTED"
				    : "DISCONNECTED"
		    },
		    Settings = new Dictionary<string, object> {
			    { "api_id", x.IID },
			    { "api_name", x.Name },
			    { "ip_address", x.IpAddress },
			    { "mac", x.MacAddress }
		    }
	    };
    
    /// <summary>
    /// OutputStatus 0 maps to NORMAL, 1 to ACTIVATED, and any other value, e.g. 2, to DISABLED. The
    /// same IOStatus record also feeds GetInputNode through its input fields.
    /// </summary>
    internal static INode GetOutputNode(this IOStatus x) =>
        new Node {
            InternalType = "DRALARIA_SOLDEREL_OUTPUT",
            Head = new Header {
                Id = x.ID,
                Name = x.OutputName
            },
            States = new[] {
                x.OutputStatus switch {
                    0 => "NORMAL",
                    1 => "ACTIVATED",
                    _ => "DISABLED"
                }
            },
            Settings = new Dictionary<string, object> {
                { "api_id", x.ID },
                { "api_name", x.OutputName },
                { "mac", x.MacAddress }
            }
        };
    
    /// <summary>
    /// Mirrors GetOutputNode but reads InputName and InputStatus, under the DRALARIA_SOLDEREL_INPUT
    /// type.
    /// </summary>
    internal static INode GetInputNode(this IOStatus x) =>
        new Node {
            InternalType = "DRALARIA_SOLDEREL_INPUT",
            Head = new Header {
                Id = x.ID,
                Name = x.InputName
            },
            States = new[] {
                x.InputStatus switch {
                    0 => "NORMAL",
                    1 => "ACTIVATED",
                    _ => "DISABLED"
                }
            },
            Settings = new Dictionary<string, object> {
                { "api_id", x.ID },
                { "api_name", x.InputName },
                { "mac", x.MacAddress }
            }
        };
    
    /// <summary>
    /// No States are set. direction is 0 only for the exact text "In"; "in", "Out" or anything else
    /// gives 1.
    /// </summary>
    internal static INode GetReaderNode(this ReaderHardware x) =>
        new Node {
            InternalType = "DRALARIA_SOLDEREL_READER",
            Head = new Header {
                Id = x.ID,
                Name = x.Name
            },
            Settings = new Dictionary<string, object> {
                { "api_id", x.ID },
                { "api_name", x.Name },
                { "direction", x.ReaderType == "In" ? 0 : 1 },
                { "mac", x.MacAddress },
                { "controller_id", x.ControllerId },
            }
        };
}
