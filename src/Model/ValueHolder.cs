/*
 * Holds a value that is either given up front or computed once by a load function on first read
 * and cached afterwards.
 */
namespace Framework.Model
{
    using System;

    public class ValueHolder<T> : IValueHolder<T>
    {
        private bool isLoaded = false;

        private T data;

        private Func<T> loadFunction = null;

        public ValueHolder(Func<T> loadFunction)
        {
            this.loadFunction = loadFunction;
            this.data = default(T);
            this.isLoaded = false;
        }

        public ValueHolder(T data)
        {
            this.data = data;
            this.isLoaded = true;
        }

        public T Data
        {
            get
            {
                if (!this.isLoaded)
                {
                    // The function runs only on the first read, and its result is kept even when
                    // it is default(T).
                    this.data = this.loadFunction();
                    this.isLoaded = true;
                }

                return this.data;
            }
        }
    }
}
