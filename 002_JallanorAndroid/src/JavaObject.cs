/*
 * Wraps any managed value in a Java object so it can go wherever a Java.Lang.Object is required.
 */
using System;
using Java.Lang;

namespace Jallanor.Android
{
	public class JavaObject<T> : Java.Lang.Object
	{
		public JavaObject(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }//Holds the class object
	}
}
