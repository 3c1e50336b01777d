/*
 * Factory contract in which implementers supply unit creation for a service owner and data bus
 * creation, while default members build settings, statuses, actions, state and event collections,
 * units, events and states directly from the poco record types. Every default builder of statuses,
 * events and states gives the result a new Guid. Events and states read the local DateTime.Now
 * when the caller passes no occurrence time.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.primitives.service.interfaces;
public interface IFactory : IService
{
	/// <summary>
	/// These two overloads, keyed by service owner, have no default body and must be implemented.
	/// </summary>
	IUnit CreateUnit(string serviceOwner, string uid, string type, ISettings @params);
	IUnit CreateUnit(string serviceOwner, string uid, string name, string type, ISettings @params);

	IDataBus<T> CreateDataBus<T>();

	/// <summary>
	/// Wraps the given dictionary in a settings object typed by its value type.
	/// </summary>
	ISettings CreateSettings<T>(IDictionary<string, T> setting) => new IxrarenSettings<T>(setting);

	/// <summary>
	/// The status receives a new Guid as its first argument; a null isActive is passed through
	/// unchanged.
	/// </summary>
	IUnitStatus CreateStatus(string uid, string internalType, string displayName, bool? isActive) =>
		new IxrarenStatus(Guid.NewGuid(), uid, internalType, DisplayName: displayName, IsActive: isActive);

	IAction CreateAction(string uid, string headLine, ISettings settings) =>
		new IxrarenAction(uid, headLine, settings);

	IStates CreateStates(IReadOnlyCollection<IState> states) => new IxrarenStates(states);

	/// <summary>
	/// Builds a unit with an empty name and UnitType.Undefined when the caller gives neither.
	/// </summary>
	IUnit CreateUnit(string uid, string internalType, ISettings @params) =>
		new IxrarenUnit(uid, internalType, "", UnitType.Undefined, @params);

	IUnit CreateUnit(string uid, string internalType, string name, UnitType type, ISettings @params) =>
		new IxrarenUnit(uid, internalType, name, type, @params);


	IEvents CreateEvents(IReadOnlyCollection<IEvent> events) => new IxrarenEvents(events);
	/// <summary>
	/// WasCreated and WasOccurred each read DateTime.Now separately, so they can differ by the time
	/// between the two reads; settings start empty and the event flags are new.
	/// </summary>
	IEvent CreateEvent(string headLine, string friendlyName, string uid, string description, string unitName) =>
		(IEvent)new IxrarenEvent
		{
			Id = headLine,
			FriendlyName = friendlyName,
			Uid = uid,
			WasCreated = DateTime.Now,
			WasOccurred = DateTime.Now,
			Description = description,
			ModelUID = Guid.NewGuid(),
			Settings = new IxrarenSettings<object>(),
			UnitName = unitName,
			EventFlags = new EventFlags()
		};
	/// <summary>
	/// Same as the previous overload except that WasOccurred takes the caller's time, while
	/// WasCreated is still the current time.
	/// </summary>
	IEvent CreateEvent(string headLine, string friendlyName, string uid, string description, string unitName, System.DateTime wasOccured) =>
		(IEvent)new IxrarenEvent
		{
			Id = headLine,
			FriendlyName = friendlyName,
			Uid = uid,
			WasCreated = DateTime.Now,
			WasOccurred = wasOccured,
			Description = description,
			ModelUID = Guid.NewGuid(),
			Settings = new IxrarenSettings<object>(),
			UnitName = unitName,
			EventFlags = new EventFlags()
		};

	/// <summary>
	/// The caller's settings are stored as given, without the empty-settings fallback used by the
	/// other event overloads.
	/// </summary>
	IEvent CreateEvent(string headLine, string friendlyName, string uid, string description, string unitName, System.DateTime wasOccured, ISettings settings) =>
		(IEvent)new IxrarenEvent
		{
			Id = headLine,
			FriendlyName = friendlyName,
			Uid = uid,
			WasCreated = DateTime.Now,
			WasOccurred = wasOccured,
			Description = description,
			ModelUID = Guid.NewGuid(),
			Settings = settings,
			UnitName = unitName,
			EventFlags = new EventFlags()
		};

	/// <summary>
	/// Description is set to an empty string and WasOccurred to the current time; this overload
	/// takes isActive last, which separates it from the ones that take isActive second.
	/// </summary>
	IState CreateState(string stateId, string friendlyName, string uid, string unitName, bool isActive) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = unitName,
			Description = "",
			WasOccurred = DateTime.Now,
			ModelUID = Guid.NewGuid()
		};

	/// <summary>
	/// Same as the previous overload, with the alarm level also set.
	/// </summary>
	IState CreateState(string stateId, string friendlyName, string uid, string unitName, bool isActive, AlarmLevel level) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = unitName,
			Description = "",
			WasOccurred = DateTime.Now,
			ModelUID = Guid.NewGuid(),
			Level = level
		};

	/// <summary>
	/// Overloads without a unitName parameter store uid as UnitName, so a state built from uid "u1"
	/// reports unit name "u1".
	/// </summary>
	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string description) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = uid,
			Description = description,
			WasOccurred = DateTime.Now,
			ModelUID = Guid.NewGuid()
		};

	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string description, AlarmLevel level) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = uid,
			Description = description,
			WasOccurred = DateTime.Now,
			ModelUID = Guid.NewGuid(),
			Level = level
		};

	/// <summary>
	/// WasOccurred takes the caller's time instead of the current time.
	/// </summary>
	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string description, System.DateTime wasOccured) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = uid,
			Description = description,
			WasOccurred = wasOccured,
			ModelUID = Guid.NewGuid()
		};

	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string description, System.DateTime wasOccured, AlarmLevel level) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = uid,
			Description = description,
			WasOccurred = wasOccured,
			ModelUID = Guid.NewGuid(),
			Level = level
		};

	/// <summary>
	/// Unlike the overloads above it, this one takes an explicit unitName, so UnitName can differ
	/// from Uid.
	/// </summary>
	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string unitName, string description, System.DateTime wasOccured) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = unitName,
			Description = description,
			WasOccurred = wasOccured,
			ModelUID = Guid.NewGuid()
		};

	IState CreateState(string stateId, bool isActive, string friendlyName, string uid, string unitName, string description, System.DateTime wasOccured, AlarmLevel level) =>
		(IState)new IxrarenState
		{
			Uid = uid,
			State = stateId,
			FriendlyName = friendlyName,
			IsActive = isActive,
			UnitName = unitName,
			Description = description,
			WasOccurred = wasOccured,
			ModelUID = Guid.NewGuid(),
			Level = level
		};
}
