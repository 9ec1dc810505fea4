using System;
using System.Reflection;
using Xunit;

namespace PCBDiagnose.Tests
{
    /// <summary>
    /// Tests that open a PCBForm run one after another: the forms share the camera stand-in.
    /// </summary>
    [CollectionDefinition("Forms", DisableParallelization = true)]
    public class FormsCollection
    {
    }

    /// <summary>
    /// Reaches the form's private fields.
    /// </summary>
    public static class FormTest
    {
        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
