/*
 * Registers FluentValidation validators found by scanning assemblies into a dependency-injection
 * service collection. Every public entry point leads to AddValidatorsFromAssembly, which scans one
 * assembly and hands each result to AddScanResult. There, an optional filter decides whether the
 * validator is included. Each accepted validator is registered twice, under its validator
 * interface and under its own concrete type, with the chosen lifetime, which defaults to
 * transient. Every method returns the same collection so calls can be chained.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using FluentValidation;
using System.Reflection;

namespace FluentValidation;

public static class Xtensions
{
    public static IServiceCollection AddValidatorsFromAssemblies(this IServiceCollection @this, IEnumerable<Assembly> assemblies, ServiceLifetime lifetime = ServiceLifetime.Transient, Func<AssemblyScanner.AssemblyScanResult, bool> filter = null)
    {
        foreach (var assembly in assemblies) @this.AddValidatorsFromAssembly(assembly, lifetime, filter);

        return @this;
    }
    
    public static IServiceCollection AddValidatorsFromAssembly(this IServiceCollection @this, Assembly assembly, ServiceLifetime lifetime = ServiceLifetime.Transient, Func<AssemblyScanner.AssemblyScanResult, bool> filter = null)
    {
        // The false argument leaves internal validator types out of the scan.
        AssemblyScanner.FindValidatorsInAssembly(assembly, false)
            .ForEach((AssemblyScanner.AssemblyScanResult scanResult) => @this.AddScanResult(scanResult, lifetime, filter));

        return @this;
    }
    
    public static IServiceCollection AddValidatorsFromAssemblyContaining(this IServiceCollection @this, Type type, ServiceLifetime lifetime = ServiceLifetime.Transient, Func<AssemblyScanner.AssemblyScanResult, bool> filter = null) => @this.AddValidatorsFromAssembly(type.Assembly, lifetime, filter);

    public static IServiceCollection AddValidatorsFromAssemblyContaining<T>(this IServiceCollection @this, ServiceLifetime lifetime = ServiceLifetime.Transient, Func<AssemblyScanner.AssemblyScanResult, bool> filter = null) => @this.AddValidatorsFromAssembly(typeof(T).Assembly, lifetime, filter);

    private static IServiceCollection AddScanResult(this IServiceCollection @this, AssemblyScanner.AssemblyScanResult scanResult, ServiceLifetime lifetime, Func<AssemblyScanner.AssemblyScanResult, bool> filter)
    {
        // Without a filter, every scan result is accepted.
        if (filter?.Invoke(scanResult) ?? true)
        {
            // TryAdd skips a service type that is already registered, so an earlier registration
            // wins and scanning the same assembly twice adds nothing. For example, if
            // IValidator<Order> is already registered, a scanned OrderValidator still gets its
            // concrete-type entry but not the interface one.
            @this.TryAdd(new ServiceDescriptor(scanResult.InterfaceType, scanResult.ValidatorType, lifetime));
            @this.TryAdd(new ServiceDescriptor(scanResult.ValidatorType, scanResult.ValidatorType, lifetime));
        }

        return @this;
    }
}
