/*
 * Produces plain-text passwords by asking the passcode factory for a Passcode, default length or a
 * given one, inside the scope returned by ScopeResultOf. Only the plain text is returned, read
 * before the scope is disposed.
 */
using LorviRix.Lifecycle;
using LorviRix.Security.Interfaces;

namespace LorviRix.Security
{
    public class PasscodeGenerator : IPasscodeGenerator
    {
        private readonly IPasscodeFactory _passcodeFactory;

        public PasscodeGenerator(IPasscodeFactory passcodeFactory)
        {
            _passcodeFactory = passcodeFactory;
        }

        public string GeneratePassword(int length)
        {
            using (var passCode = _passcodeFactory.ScopeResultOf(x => x.Create(length)))
            {
                return passCode.Value.PlainText;
            }
        }

        public string GeneratePassword()
        {
            using (var passCode = _passcodeFactory.ScopeResultOf(x => x.Create()))
            {
                return passCode.Value.PlainText;
            }
        }
    }
}
