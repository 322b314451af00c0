/*
 * Declares the shared types of the LitJson namespace: token and value-kind enums, the grammar
 * symbols used in parsing, the delegates for custom exporters, importers and wrapper factories,
 * and the node interface. Nothing here runs on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;

namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

	/// <summary>
	/// The internal form takes an untyped object, while the generic public form lets callers
	/// register an exporter for one concrete type.
	/// </summary>
	internal delegate void ExporterFunc(object obj, JsonWriter writer);
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

	/// <summary>
	/// One node serves as both an array, through IList, and an object, through IOrderedDictionary.
	/// Each value kind has a matching Is, Get and Set member.
	/// </summary>
	public interface IJsonWrapper : IList, IOrderedDictionary
	{
		bool IsArray   { get; }
		bool IsBoolean { get; }
		bool IsDouble  { get; }
		bool IsInt     { get; }
		bool IsLong    { get; }
		bool IsObject  { get; }
		bool IsString  { get; }

		bool     GetBoolean();
		double   GetDouble();
		int      GetInt();
		JsonType GetJsonType();
		long     GetLong();
		string   GetString();

		void SetBoolean(bool val);
		void SetDouble(double val);
		void SetInt(int val);
		void SetJsonType(JsonType type);
		void SetLong(long val);
		void SetString(string val);

		string ToJson();
		void   ToJson(JsonWriter writer);
	}

	internal delegate object ImporterFunc(object input);
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	/// <summary>
	/// The kinds of token a reader can report, including property names and the start and end of
	/// each container.
	/// </summary>
	public enum JsonToken
	{
		None,
		ObjectStart,
		PropertyName,
		ObjectEnd,
		ArrayStart,
		ArrayEnd,
		Int,
		Long,
		Double,
		String,
		Boolean,
		Null
	}

	/// <summary>
	/// The kind of value a wrapper holds. None marks a node whose type is not yet set.
	/// </summary>
	public enum JsonType
	{
		None,
		Object,
		Array,
		String,
		Int,
		Long,
		Double,
		Boolean
	}

	internal enum ParserToken
	{
		/// <summary>
		/// Numbering starts at 65536, one past the largest char value, so these symbols never equal
		/// any UTF-16 code unit held in the same int.
		/// </summary>
		None = 65536,
		Number,
		True,
		False,
		Null,
		CharSeq,
		Char,
		Text,
		Object,
		ObjectPrime,
		Pair,
		PairRest,
		Array,
		ArrayPrime,
		Value,
		ValueRest,
		String,
		End,
		Epsilon
	}

	/// <summary>
	/// Describes a member to map. IsField tells whether Info is a field or a property, and Type is
	/// the member's value type.
	/// </summary>
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}

	public delegate IJsonWrapper WrapperFactory();
}
