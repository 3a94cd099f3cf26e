/*
 * Checks the undo state of a user action and the bounded stack that holds actions. RenameAction is
 * the smallest concrete RefreshAction and supplies only its name. The stack tests cover eviction
 * past capacity, empty pops and peeks, and a capacity of 0.
 */
using System;
using Xunit;

namespace DataTypes.Tests
{
    public class UserActionTests
    {
        private class RenameAction : RefreshAction
        {
            public RenameAction() : base(true) { }

            protected override string GetName() { return "Rename"; }
        }

        [Fact]
        public void ActionUndoesOnlyWhenDoneAndRedoesOnlyWhenUndone()
        {
            RenameAction action = new RenameAction();
            int undone = 0, redone = 0;
            action.Undone += (sender, e) => undone++;
            action.Redone += (sender, e) => redone++;

            // Made with true, the action starts as done, so Redo fails and Undo succeeds once.
            // Calls that fail raise no event, so each event fires only once.
            Assert.False(action.Redo());
            Assert.True(action.Undo());
            Assert.False(action.Undo());
            Assert.True(action.Redo());
            Assert.False(action.Redo());

            Assert.Equal(1, undone);
            Assert.Equal(1, redone);
            Assert.Equal("Rename", action.Name);
        }

        [Fact]
        public void StackDropsTheOldestPastItsCapacity()
        {
            UserActionStack stack = new UserActionStack(2);
            int pushed = 0, popped = 0;
            stack.ItemPushed += (sender, e) => pushed++;
            stack.ItemPopped += (sender, e) => popped++;
            IUserAction first = new RenameAction(), second = new RenameAction(), third = new RenameAction();

            stack.Push(first);
            stack.Push(second);
            // The third push drops the first action, and that eviction raises no ItemPopped;
            // ItemPushed fires for all three pushes.
            stack.Push(third);

            Assert.Equal(2, stack.Count);
            Assert.False(stack.Contains(first));
            Assert.Same(third, stack.Peek());
            Assert.Same(third, stack.Pop());
            Assert.Same(second, stack.Pop());
            // An empty stack returns null from Pop and Peek instead of throwing, and the null pop
            // raises no ItemPopped.
            Assert.Null(stack.Pop());
            Assert.Null(stack.Peek());
            Assert.Equal(3, pushed);
            Assert.Equal(2, popped);
        }

        [Fact]
        public void UnlimitedStackKeepsEveryAction()
        {
            // Capacity 0 sets no limit.
            UserActionStack stack = new UserActionStack(0);
            for (int i = 0; i < 5; i++)
            {
                stack.Push(new RenameAction());
            }

            Assert.Equal(5, stack.Count);
        }
    }
}
