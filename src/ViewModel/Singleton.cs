/*
 * Gives one lazily created instance of T for each type argument, e.g. Singleton<Foo>.Instance; the
 * lock makes concurrent first calls build just one instance.
 */
namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public sealed class Singleton<T> where T : class, new()
    {
        Singleton()
        {
        }

        private static T instance = default(T);
        private static readonly object padlock = new object();

        public static T Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new T();
                    }
                    return instance;
                }
            }
        }
    }
}
