/*
 * Tests the three-wheel game, rebuilt for each test. A spin records the digit each target will
 * stop on, waits for the wheels to settle, and then compares the shown result and the slot under
 * each target. Further tests check that an early target hit is ignored, that the number labels
 * follow the chosen range, and that the trigger zone poses and restores the ticket.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Table;

public class TripleWheelTests
{
    readonly TripleWheelGameLogic logic;

    public TripleWheelTests()
    {
        Build("triplewheel");
        logic = Get<TripleWheelGameLogic>("GameController");
    }

    [Fact]
    public void SpinEndsWithEachWheelOnItsDigitAndShowsTheResult()
    {
        Do("send GameController TestSpinWheel");
        Assert.True(logic.isWheelRotating);
        // The targets hold the digits chosen for the outer, first inner and innermost wheels. They
        // are read right after the spin starts and joined in that order.
        string digits = Get<OuterWheel>("outertarget").m_sResult1 + Get<Inner1Wheel>("inner1target").m_sResult2 + Get<Inner0Wheel>("inner0target").m_sResult3;

        Do("wait 10");
        Assert.False(logic.isWheelRotating);
        Assert.Equal(digits, Text("Result/Digits"));
        Assert.Equal(digits, string.Concat(new[] { logic.m_gOuterWheel, logic.m_gInner1Wheel, logic.m_gInner0Wheel }.Select(Host.SlotUnderTarget)));

        Do("send GameController TestSpinWheel");
        Assert.False(Host.Find("Result").activeSelf);
        Assert.Equal("", Text("Result/Digits"));
    }

    [Fact]
    public void TargetHitBeforeTheSlowdownEndsIsIgnored()
    {
        Do("send GameController TestSpinWheel", "wait 1");
        string digit = Get<OuterWheel>("outertarget").m_sResult1;
        // One second in, the wheel is still slowing down, so a trigger from the correct digit's
        // collider must not set ShowOuterwheelResult.
        Host.Find("outertarget").SendMessage("OnTriggerEnter", Get<Collider>("OuterWheel/" + digit));
        Assert.False(logic.ShowOuterwheelResult);
    }

    [Fact]
    public void LabelsStartAtZeroAndFollowTheRange()
    {
        // Before any range is set, label i reads 00i, so Number3 shows 003.
        Assert.Equal(Enumerable.Range(0, 10).Select(i => "00" + i), Enumerable.Range(0, 10).Select(i => Text("Number" + i)));

        Do("send BetNumbers BetNumbersRange 100");
        Assert.Equal(Enumerable.Range(100, 10).Select(i => i.ToString()), Enumerable.Range(0, 10).Select(i => Text("Number" + i)));

        // Overwriting a label and then resending the same range shows that an unchanged range
        // leaves the labels alone.
        Get<UnityEngine.UI.Text>("Number0").text = "kept";
        Do("send BetNumbers BetNumbersRange 100");
        Assert.Equal("kept", Text("Number0"));
    }

    [Fact]
    public void TicketIsPosedInsideAndPutBackWhenItLeaves()
    {
        Transform ticket = Host.Find("Ticket").transform;
        Transform slot = Host.Find("OuterWheel/0").transform;
        Do("send TicketZone OnTriggerEnter Ticket", "send TicketZone OnTriggerEnter OuterWheel/0");
        Assert.Equal(new Vector3(0, 0, -80), ticket.localPosition);
        Assert.Equal(Vector3.zero, ticket.localEulerAngles);

        Do("send TicketZone OnTriggerExit OuterWheel/0", "send TicketZone OnTriggerExit Ticket");
        Assert.Equal(Vector3.zero, slot.localPosition);
        Assert.Equal(new Vector3(50, 20, 0), ticket.localPosition);
        Assert.Equal(new Vector3(0, 0, 30), ticket.localEulerAngles);
    }
}
