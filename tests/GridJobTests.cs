/*
 * Supplies the five-person sample list that the grid tests bind, and checks that binding it on the
 * first request renders names and cities.
 */
using System.Collections.Generic;
using System.Data;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Xunit;

namespace Tests
{
	public class Person
	{
		public Person(string name, string city, int age) { Name = name; City = city; Age = age; }
		public string Name { get; set; }
		public string City { get; set; }
		public int Age { get; set; }
	}

	public class GridJobTests
	{
		internal static List<Person> People()
		{
			return new List<Person> {
				new Person("Ana", "Recife", 31), new Person("Bruno", "Salvador", 25), new Person("Carla", "Recife", 40),
				new Person("Davi", "Natal", 19), new Person("Elisa", "Salvador", 52) };
		}

		[Fact]
		public void RendersBoundRecordsAsRows()
		{
			Browser b = new Browser();
			// DataSource is set at every request; DataBind runs only on the first.
			string html = b.Get(new GridPage((g, post) => { g.DataSource = People(); if (!post) g.DataBind(); }));
			Assert.Contains("Bruno", html);
			Assert.Contains("Salvador", html);
		}
	}
}
