/*
 * Wraps a getter and setter pair for a value of type T as an ISessionState, so callers can read,
 * write and test the value through untyped object calls, and also holds a resource manager that
 * looks up its resource files under encoded names. Writes go through an accept check and then a
 * transform before reaching the setter, while the two Execute methods read the current value,
 * transform it and write it back. Optional delegates left out at construction are replaced by
 * shared defaults or kept as null and skipped at call time.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Bindings
{
	internal sealed class DelegateBinding<T> : ISessionState
	{
		/// <summary>
		/// Only getter and setter are required and throw ArgumentNullException when null; acceptor,
		/// transform, tester and the tertiary and status conditions fall back to shared defaults,
		/// while the rest stay null and each caller checks for that.
		/// </summary>
		private DelegateBinding(Func<T> getter, Action<T> setter, Func<T> defaultGetter = null, Func<T, bool> acceptor = null, Func<T, T> transform = null, Func<T, bool> tester = null, Func<bool> secondaryCondition = null, Func<bool> tertiaryCondition = null, Func<bool> statusCondition = null, Func<T, T> alternateTransform = null, Func<T, T> checkedTransform = null, Func<string> labelProvider = null)
		{
			this.getValue = (getter ?? throw new ArgumentNullException(Messages2.hax()));
			this.setValue = (setter ?? throw new ArgumentNullException(Messages2.hay()));
			this.getDefault = (defaultGetter ?? DelegateBinding<T>.ReturnDefaultFunc);
			this.acceptValue = (acceptor ?? DelegateBinding<T>.ReturnTrueFunc);
			this.transformValue = (transform ?? DelegateBinding<T>.IdentityFunc);
			this.testValue = (tester ?? DelegateBinding<T>.ReturnFalseFunc);
			this.secondaryCondition = secondaryCondition;
			this.tertiaryCondition = (tertiaryCondition ?? DelegateBinding<T>.ReturnFalseNoArgFunc);
			this.labelProvider = labelProvider;
			this.statusCondition = (statusCondition ?? DelegateBinding<T>.ReturnFalseAltFunc);
			this.alternateTransform = alternateTransform;
			this.checkedTransform = checkedTransform;
		}

		public static ISessionState Create(Constants2.RegisterSource source, Func<T> getter, Action<T> setter, Func<T> defaultGetter = null, Func<T, bool> acceptor = null, Func<T, T> transform = null, Func<T, bool> tester = null, Func<bool> secondaryCondition = null, Func<bool> tertiaryCondition = null, Func<bool> statusCondition = null, Func<T, T> alternateTransform = null, Func<T, T> checkedTransform = null, Func<string> labelProvider = null)
		{
			return new DelegateBinding<T>(getter, setter, defaultGetter, acceptor, transform, tester, secondaryCondition, tertiaryCondition, statusCondition, alternateTransform, checkedTransform, labelProvider);
		}

		public bool CheckPrimaryFlag()
		{
			// A true status condition forces false before the getter runs; with no tester supplied
			// the default tester also gives false.
			return !this.CheckStatus() && this.testValue(this.getValue());
		}

		public bool CheckTertiaryFlag()
		{
			return this.tertiaryCondition();
		}

		public bool CheckSecondaryFlag()
		{
			// True when no secondary condition was given or it returns false; false only when it
			// returns true.
			return this.secondaryCondition?.Invoke() != true;
		}

		public string GetLabel()
		{
			// A label provider wins over everything else, and a null result from it becomes an
			// empty string.
			if (this.labelProvider != null)
			{
				return this.labelProvider() ?? string.Empty;
			}
			if (this.CheckSecondaryFlag())
			{
				return string.Empty;
			}
			return App.Configuration.DisplayStrings.labelText01;
		}

		public bool CheckStatus()
		{
			return this.statusCondition();
		}

		public object GetInnerValue()
		{
			return this.getValue();
		}

		public void ExecuteWithArgument(object value)
		{
			// The cast throws when value is not a T, so callers must pass the bound type.
			T candidate = (T)value;
			// A rejected value is dropped silently. For example, with acceptor x > 0 and transform
			// x * 2, passing 3 stores 6, while passing -1 leaves the bound value untouched.
			if (!this.acceptValue(candidate))
			{
				return;
			}
			T transformed = this.transformValue(candidate);
			this.setValue(transformed);
		}

		public object GetInner()
		{
			// The constructor substitutes a default getter, so this normally returns the result of
			// the supplied or default getter.
			if (this.getDefault == null)
			{
				return default(T);
			}
			return this.getDefault();
		}

		public bool TestInner(object value)
		{
			return this.testValue((T)value);
		}

		public void ExecuteCheckedAlt()
		{
			// A read-modify-write on the bound value that does nothing when no alternate transform
			// was supplied; ExecuteChecked below works the same way with its own transform.
			if (this.alternateTransform == null)
			{
				return;
			}
			T current = this.getValue();
			this.setValue(this.alternateTransform(current));
		}

		public void ExecuteChecked()
		{
			if (this.checkedTransform == null)
			{
				return;
			}
			T current = this.getValue();
			this.setValue(this.checkedTransform(current));
		}

		private readonly Func<T> getValue;

		private readonly Action<T> setValue;

		private readonly Func<T> getDefault;

		private readonly Func<T, T> transformValue;

		private readonly Func<T, bool> acceptValue;

		private readonly Func<T, bool> testValue;

		private readonly Func<bool> secondaryCondition;

		private readonly Func<bool> tertiaryCondition;

		private readonly Func<string> labelProvider;

		private readonly Func<bool> statusCondition;

		private readonly Func<T, T> alternateTransform;

		private readonly Func<T, T> checkedTransform;

		/// <summary>
		/// Built once per closed type T from a single shared instance, so every binding of the same
		/// T reuses these fallback delegates.
		/// </summary>
		private static readonly Func<T, T> IdentityFunc = new Func<T, T>(DelegateBinding<T>.DefaultDelegates.Instance.Identity);

		private static readonly Func<T> ReturnDefaultFunc = new Func<T>(DelegateBinding<T>.DefaultDelegates.Instance.ReturnDefault);

		private static readonly Func<T, bool> ReturnTrueFunc = new Func<T, bool>(DelegateBinding<T>.DefaultDelegates.Instance.ReturnTrue);

		private static readonly Func<T, bool> ReturnFalseFunc = new Func<T, bool>(DelegateBinding<T>.DefaultDelegates.Instance.ReturnFalse);

		private static readonly Func<bool> ReturnFalseNoArgFunc = new Func<bool>(DelegateBinding<T>.DefaultDelegates.Instance.ReturnFalseNoArg);

		private static readonly Func<bool> ReturnFalseAltFunc = new Func<bool>(DelegateBinding<T>.DefaultDelegates.Instance.ReturnFalseAlt);

		[Serializable]
		private sealed class DefaultDelegates
		{
			public DefaultDelegates()
			{
			}

			internal T Identity(T value)
			{
				return value;
			}

			internal T ReturnDefault()
			{
				return default(T);
			}

			internal bool ReturnTrue(T value)
			{
				return true;
			}

			internal bool ReturnFalse(T value)
			{
				return false;
			}

			internal bool ReturnFalseNoArg()
			{
				return false;
			}

			internal bool ReturnFalseAlt()
			{
				return false;
			}

			public static readonly DelegateBinding<T>.DefaultDelegates Instance = new DelegateBinding<T>.DefaultDelegates();
		}
	}

	internal class EncodedResourceManager : ResourceManager
	{
		/// <summary>
		/// The base name is replaced by the Base64 form of its UTF-8 bytes, so resource files must
		/// be stored under that encoded name; a name "ab" becomes "YWI=".
		/// </summary>
		protected override string GetResourceFileName(CultureInfo culture)
		{
			return EncodedResourceManager.EncodeName(base.GetResourceFileName(culture));
		}

		internal static string EncodeName(string name)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(name));
		}

		public EncodedResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}
	}
}
