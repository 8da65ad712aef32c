/*
 * Raises PropertyChanged from lambdas naming a property, taking the name from the member and the
 * sender from the object it is read from.
 */
namespace Omron.Controls.DriveProgrammingEditor
{
  using System;
  using System.ComponentModel;
  using System.Linq.Expressions;

  public static class PropertyChangedExtensions
  {
    public static void Raise<T>(this PropertyChangedEventHandler handler, Expression<Func<T>> propertyExpression)
    {
      if (handler != null)
      {
        var body = propertyExpression.Body as MemberExpression;

        if (body == null)
        {
          throw new ArgumentException("'propertyExpression' should be a member expression");
        }

        // The member must be read from a constant, as in () => this.Name, where the constant is
        // this and becomes the sender.
        var target = body.Expression as ConstantExpression;

        if (target == null)
        {
          throw new ArgumentException("'propertyExpression' body should be a constant expression");
        }

        // Compiling the constant into a lambda and invoking it yields the object holding the
        // property.
        object sender = Expression.Lambda(target).Compile().DynamicInvoke();
        var e = new PropertyChangedEventArgs(body.Member.Name);

        handler(sender, e);
      }
    }

    /// <summary>
    /// A null handler is passed to each single call, which then does nothing.
    /// </summary>
    public static void Raise<T>(this PropertyChangedEventHandler handler, params Expression<Func<T>>[] propertyExpressions)
    {
      foreach (Expression<Func<T>> propertyExpression in propertyExpressions)
      {
        handler.Raise(propertyExpression);
      }
    }
  }
}
