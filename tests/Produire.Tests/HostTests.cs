/*
 * Exercises host-side types through small stub implementations. It covers service registration on
 * IProduireHost, the base object of ClassWarpper, PDelegate forwarding, the implicit string
 * conversion of literals and variable names, and the error numbers ProduireException takes from
 * each constructor. The stubs return defaults and record what they receive, so the tests can check
 * what was passed through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Produire;
using Xunit;

namespace Produire.Tests
{
	public class HostTests
	{
		/// <summary>
		/// The host needs only IsStoped overridden to be created.
		/// </summary>
		class Host : IProduireHost
		{
			public override bool IsStoped { get { return false; } }
		}

		public class Counter : IRdrHostService
		{
		}

		/// <summary>
		/// Records Close, so the test can tell which registered instance the host hands back.
		/// </summary>
		class Watcher : IRdrHostWatcherService
		{
			public bool Closed;
			public void Close()
			{
				this.Closed = true;
			}
		}

		/// <summary>
		/// Stores the scope and arguments it receives and returns the argument count, cast through
		/// object to T.
		/// </summary>
		class Delegate : IProduireDelegate
		{
			public IScope Scope;
			public object[] Parameters;
			public T Invoke<T>(IScope scope, params object[] parameters)
			{
				this.Scope = scope;
				this.Parameters = parameters;
				return (T)(object)parameters.Length;
			}
		}

		class Scope : IScope
		{
			public T CreateObject<T>(PVariableName 名前) where T : IProduireClass { return default(T); }
			public T GetStaticObject<T>() where T : IProduireClass { return default(T); }
			public void Demand(RequireActions requireAction) { }
			public void Demand(string path, FileAccess access) { }
			public IProduireHost Host { get { return null; } }
		}

		class Name : PVariableName
		{
			public Name(string name) : base(name) { }
			public override T GetValue<T>() { return default(T); }
			public override void SetValue<T>(T value) { }
		}

		class Driver : ClassWarpper<string>
		{
		}

		[Fact]
		public void HostKeepsItsServices()
		{
			Host host = new Host();
			Watcher watcher = new Watcher();
			// The second registration under the same key replaces the first, so Close reaches
			// watcher and not the earlier Watcher.
			host.AddService(typeof(IRdrHostWatcherService), new Watcher());
			host.AddService(typeof(IRdrHostWatcherService), watcher);
			host.GetSerivce<IRdrHostWatcherService>().Close();
			Assert.True(watcher.Closed);

			// An unregistered concrete service class is created on request and cached, so the
			// second call returns the same object. An interface with nothing registered gives
			// null.
			Counter created = host.GetSerivce<Counter>();
			Assert.NotNull(created);
			Assert.Same(created, host.GetSerivce<Counter>());
			Assert.Null(new Host().GetSerivce<IRdrHostWatcherService>());
		}

		[Fact]
		public void WrapperKeepsTheFirstObject()
		{
			Driver driver = new Driver();
			// Setting null does not fill the slot. The first non-null object, set through either
			// the class or the IPDriverType interface, is kept and later sets are ignored. A value
			// that is not a string throws InvalidCastException.
			driver.SetBaseObject(null);
			((IPDriverType)driver).SetBaseObject("一つ目");
			driver.SetBaseObject("二つ目");
			Assert.Equal("一つ目", driver.BaseObject);
			Assert.Throws<InvalidCastException>(() => new Driver().SetBaseObject(1));
		}

		[Fact]
		public void DelegatePassesItsScopeAndParameters()
		{
			Scope scope = new Scope();
			Delegate target = new Delegate();
			PDelegate reference = new PDelegate(scope, target);
			// PDelegate passes the scope given at construction and the call's arguments on to the
			// target, and two arguments give 2.
			Assert.Equal(2, reference.Invoke<int>("a", 1));
			Assert.Same(scope, target.Scope);
			Assert.Equal(new object[] { "a", 1 }, target.Parameters);

			Dictionary<string, object> values = new Dictionary<string, object>();
			Dictionary<string, object> received = null;
			ProduireEventHandler handler = (sender, e) => received = ((ProduireParamsEventArgs)e).Values;
			handler(this, new ProduireParamsEventArgs(values));
			Assert.Same(values, received);
		}

		[Fact]
		public void LiteralsAndNamesConvertToText()
		{
			// Both types convert implicitly to string, and a null reference converts to a null
			// string.
			string literal = new PLiteral("値");
			string name = new Name("変数");
			Assert.Equal("値", literal);
			Assert.Equal("変数", name);
			Assert.Equal("変数", new Name("変数").ToString());
			Assert.Equal("値", new PLiteral("値").ToString());
			Assert.Null((string)(PLiteral)null);
			Assert.Null((string)(PVariableName)null);
		}

		[Fact]
		public void ExceptionsCarryTheirNumbers()
		{
			// Built from a PErrors value, the exception has number 201, embeds it in the message
			// and keeps the extra arguments in Argument. A message alone gives 900, a message with
			// a number keeps that number, and a wrapped exception takes 0, the inner message and
			// no Argument.
			ProduireException coded = new ProduireException(PErrors.ファイルが見つからない, "a.txt");
			Assert.Equal(201, coded.ErrorNumber);
			Assert.Equal("エラーが発生しました。(201)", coded.Message);
			Assert.Equal(new object[] { "a.txt" }, coded.Argument);
			Assert.Equal("エラーが発生しました。(7)", new ProduireException(7).Message);
			Assert.Equal(900, new ProduireException("失敗").ErrorNumber);
			Assert.Equal(3, new ProduireException("失敗", 3).ErrorNumber);
			ProduireException wrapped = new ProduireException(new IOException("入出力"));
			Assert.Equal(0, wrapped.ErrorNumber);
			Assert.Equal("入出力", wrapped.Message);
			Assert.Null(wrapped.Argument);
		}
	}
}
