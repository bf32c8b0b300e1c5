using System;
using System.Runtime.Serialization;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.Generators
{
    /// <summary>
    /// Carries no fields of its own, so the base serialization constructor restores all state. Any
    /// field added later must also be written in a GetObjectData override and read back in that
    /// constructor.
    /// </summary>
    [Serializable]
    public class AbortException : TechnicalException
    {
        /// <summary>
        /// 	<para>Инициализирует новый экземпляр класса <see cref="T:Fentavex.TypicalManager.BusinessLayer.Generators.AbortException"></see>.</para>
        /// </summary>
        public AbortException()
        {
        }


        /// <summary>
        /// 	<para>Инициализирует новый экземпляр класса <see cref="T:Fentavex.TypicalManager.BusinessLayer.Generators.AbortException"></see>.</para>
        /// </summary>
        /// <param name="info">A <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">A <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
        protected AbortException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
