/*
 * Drives the program's arrange commands by clicking their menu and tool strip items on three drawn
 * text boxes. It then checks the boxes' regions, their order in the document's object list, their
 * rotation, and their transparency and lock flags. ThreeBoxes builds the scene and Select sets the
 * selection in a given order, which matters wherever a command's reference is the first or last
 * selected box. Each test opens its own window and closes it in finally. The xUnit collection
 * keeps these tests from running in parallel with the others in it.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class ArrangeTests
    {
        /// <summary>
        /// Draws three text boxes of different sizes on a blank form and selects them in order,
        /// as shift-clicks do.
        /// </summary>
        private static ItiDrawObject[] ThreeBoxes(MainFrame frame)
        {
            CreateObjectTests.LoadForm(frame);
            ItiDrawObject[] boxes = { CreateObjectTests.Draw(frame, "menuObjectNewText", 40, 20, 140, 50),
                CreateObjectTests.Draw(frame, "menuObjectNewText", 80, 90, 260, 110), CreateObjectTests.Draw(frame, "menuObjectNewText", 20, 170, 60, 230) };
            TheProgram.Click(frame, "menuObjectSelectObject");
            // Switches to the selection tool with a drag that starts and ends at one point; Select
            // then sets the selection itself.
            Paper.Drag(frame, 500, 300, 500, 300);
            Select(frame, boxes);
            return boxes;
        }

        private static void Select(MainFrame frame, params ItiDrawObject[] objects)
        {
            // Adds the objects one at a time, so the selection order is the argument order, then
            // refreshes the tool strip for the new selection before any command is clicked.
            frame.View.ClearSelectObjectList(null);
            foreach (ItiDrawObject obj in objects)
                frame.View.select_object(obj, true);
            frame.UpdateToolStrip();
        }

        [Fact]
        public void ArrangeCommandsWorkOnTheSelectedBoxes()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiDrawObject[] boxes = ThreeBoxes(frame);
                // Captured before any command runs. The align and size checks expect boxes[0]'s
                // original left and size, so boxes[0] is the reference under the settings in
                // force.
                RectangleF first = boxes[0].Region;
                TheProgram.Click(frame, "toolStripObjectAlignLeft");
                Assert.All(boxes, b => Assert.Equal(first.Left, b.Region.Left));
                TheProgram.Click(frame, "menuObjectAlignEqualizeVertSpace");
                Assert.Equal((boxes[0].Center.Y + boxes[2].Center.Y) / 2, boxes[1].Center.Y, 2);
                TheProgram.Click(frame, "toolStripObjectAlignEqualizeSize");
                Assert.All(boxes, b => Assert.Equal(first.Size, b.Region.Size));

                Select(frame, boxes[2]);
                TheProgram.Click(frame, "menuObjectOrderBottom");
                // With only boxes[2] selected, sending it to the bottom puts it at index 0. The
                // next click moves it up one place, to index 1, not to the end of the three-item
                // list.
                Assert.Same(boxes[2], frame.Document.m_listObjects[0]);
                TheProgram.Click(frame, "menuObjectOrderFront");
                Assert.Same(boxes[2], frame.Document.m_listObjects[1]);
                TheProgram.Click(frame, "menuObjectRotateCW90");
                // Rotations add up: 90 clockwise, then a 180 flip gives 270, then 90 anticlockwise
                // gives 180.
                Assert.Equal(90, boxes[2].Curl);
                TheProgram.Click(frame, "menuObjectRotateImageFlip");
                Assert.Equal(270, boxes[2].Curl);
                TheProgram.Click(frame, "menuObjectRotateImageCCW90");
                Assert.Equal(180, boxes[2].Curl);
                TheProgram.Click(frame, "menuObjectTransparency");
                // Transparency touches only the selected box, while the All command sets every box
                // whatever is selected.
                Assert.Equal(new[] { false, false, true }, boxes.Select(b => b.IsNoBackColor).ToArray());
                TheProgram.Click(frame, "menuObectTransparentAll");
                Assert.All(boxes, b => Assert.True(b.IsNoBackColor));

                TheProgram.Click(frame, "menuObjectLock");
                RectangleF locked = boxes[2].Region;
                // Drags from a point 5 units inside the locked box's corner, converted to pixels,
                // to (300, 300).
                Paper.Drag(frame, CreateObjectTests.Px(frame, locked.X + 5), CreateObjectTests.Px(frame, locked.Y + 5), 300, 300);
                Assert.Equal(locked, boxes[2].Region);
                TheProgram.Click(frame, "menuObjectLockAll");
                Assert.All(boxes, b => Assert.True(b.SetLockRegion));
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void TheReferenceSettingsChooseWhatAlignAndEqualSizeFollow()
        {
            MainFrame frame = TheProgram.Open();
            // The reference settings are static and outlive the window, so they are saved here and
            // restored in finally for the other tests.
            int align = ItiRegistry.AutoValue.AlignLocation, equal = ItiRegistry.AutoValue.EqualSize;
            try
            {
                ItiDrawObject[] boxes = ThreeBoxes(frame);
                // Taken before any command: boxes[2] is the last selected, and mostRight is the
                // largest right edge of the three.
                float lastTop = boxes[2].Region.Top, mostRight = boxes.Max(b => b.Region.Right), lastWidth = boxes[2].Region.Width;
                ItiRegistry.AutoValue.AlignLocation = (int)ItiAlignLocatin.Last;
                TheProgram.Click(frame, "menuObjectAlignTop");
                Assert.All(boxes, b => Assert.Equal(lastTop, b.Region.Top));
                ItiRegistry.AutoValue.AlignLocation = (int)ItiAlignLocatin.Most;
                TheProgram.Click(frame, "menuObjectAlignRight");
                Assert.All(boxes, b => Assert.Equal(mostRight, b.Region.Right, 3));
                ItiRegistry.AutoValue.EqualSize = (int)ItiEqualSize.Last;
                // Aligning the tops and right edges moves the boxes but keeps their widths, so
                // lastWidth still holds boxes[2]'s width.
                TheProgram.Click(frame, "menuObjectAlignEqualizeWidth");
                Assert.All(boxes, b => Assert.Equal(lastWidth, b.Region.Width, 3));

                // a locked box keeps its place but stays the reference
                boxes[0].SetLockRegion = true;
                RectangleF kept = boxes[0].Region;
                ItiRegistry.AutoValue.AlignLocation = (int)ItiAlignLocatin.First;
                TheProgram.Click(frame, "menuObjectAlignBottom");
                Assert.Equal(kept, boxes[0].Region);
                Assert.Equal(kept.Bottom, boxes[1].Region.Bottom, 3);
            }
            finally
            {
                ItiRegistry.AutoValue.AlignLocation = align;
                ItiRegistry.AutoValue.EqualSize = equal;
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void DeleteOutsideRemovesOnlyObjectsWhollyOffThePaper()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiDrawObject[] boxes = ThreeBoxes(frame);
                // boxes[0] spans x 1210 to 1310 and boxes[1] spans 1150 to 1250. Only boxes[0] is
                // expected to go, so a box that still reaches onto the paper stays.
                boxes[0].Region = new RectangleF(1210, 100, 100, 30);
                boxes[1].Region = new RectangleF(1150, 100, 100, 30);
                // The regions were set directly rather than through the view, so the tool strip is
                // refreshed before the command is clicked.
                frame.UpdateToolStrip();
                TheProgram.Answer = DialogResult.Yes;
                TheProgram.Click(frame, "menuObjectDeleteOutdoor");
                Assert.Equal(new[] { boxes[1], boxes[2] }, frame.Document.m_listObjects.ToArray());
                Assert.DoesNotContain(boxes[0], frame.View.SelctedObjectAll);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void GroupThenUngroupGivesTheMembersBack()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiDrawObject[] boxes = ThreeBoxes(frame);
                RectangleF[] regions = boxes.Select(b => b.Region).ToArray();
                Select(frame, boxes[0], boxes[2]);
                TheProgram.Click(frame, "toolEditGroup");
                // The group takes the place after the unselected boxes[1], at index 1, and keeps
                // its members in selection order.
                ItiGroup group = (ItiGroup)frame.Document.m_listObjects[1];
                Assert.Equal(new[] { boxes[1], group }, frame.Document.m_listObjects.ToArray());
                Assert.Equal(new[] { boxes[0], boxes[2] }, group.m_listGroupObject.ToArray());
                Assert.Equal(RectangleF.Union(regions[0], regions[2]), group.Region);

                TheProgram.Click(frame, "toolEditUnGroup");
                // Ungrouping puts the members back at the group's place in member order. It clears
                // their group links, leaves their regions as before and selects them.
                Assert.Equal(new[] { boxes[1], boxes[0], boxes[2] }, frame.Document.m_listObjects.ToArray());
                Assert.All(boxes, b => Assert.False(b.m_bIsGroupMember || b.m_itiGroupParent != null));
                Assert.Equal(regions, boxes.Select(b => b.Region).ToArray());
                Assert.Equal(new[] { boxes[0], boxes[2] }, frame.View.SelctedObjectAll.ToArray());
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
