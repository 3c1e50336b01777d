/*
 * Entity for one Bastion-3 system, keyed by Uid, that stores the index of the last event it
 * handled and its person, card, pass and access-level link records.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.bastion3.module.services.repository;

public class Bastion3System
{
    public string Uid { get; set; }
    public Guid Guid { get; set; }
    public long LastEventIndex { get; set; }

    /// <summary>
    /// The collections start empty, so links can be added to a new system without loading anything
    /// first.
    /// </summary>
    public ICollection<BastionPersonLink> PersonLinks { get; set; } = [];
    public ICollection<BastionCardLink> CardLinks { get; set; } = [];
    public ICollection<BastionPassLink> PassLinks { get; set; } = [];
    public ICollection<BastionAccessLevelLink> AccessLevelLinks { get; set; } = [];
}
