/*
 * Base record that ties a string InnerId to an integer OuterId within one Bastion3System. The four
 * empty derived records give each kind of link its own entity type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.bastion3.module.services.repository;

public abstract record BastionLink
{
    public Guid Id { get; set; }
    public string InnerId { get; set; }
    public int OuterId { get; set; }
    public string SystemUid { get; set; }
    public Bastion3System System { get; set; }
}

public record BastionPersonLink : BastionLink;
public record BastionCardLink : BastionLink;
public record BastionPassLink : BastionLink;
public record BastionAccessLevelLink : BastionLink;
