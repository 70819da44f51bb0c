/*
 * Tags a serialized field with the enum Type its bits belong to.
 */
using UnityEngine;
using System;

public class BitMaskAttribute : PropertyAttribute
{
	public System.Type propType;
	public BitMaskAttribute(Type aType) { propType = aType; }
}
