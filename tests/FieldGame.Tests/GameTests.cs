/*
 * Checks the robot, room, monsters, messages and damage formula directly, without any form, on the
 * shipped level files. Enter gives a robot on a loaded level, and Walk moves it a given number of
 * cells in one direction unless something blocks it. Monsters and active objects move only when
 * PulseMonsters or PulseActiveObjects is called, while Pulse advances the robot and its shots. Get
 * reaches private map state where a test must alter it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Xunit;
using static FieldGame.Tests.Helpers;

namespace FieldGame.Tests
{
    /// <summary>
    /// The rules of play on the shipped Level1: start (2,2), finish (25,25) behind the door (22,25);
    /// Key, FireBall, Health, Swords, Shield at x = 4 to 12 on row 2; diamonds (2,10) and (14,14);
    /// portals (2,6) and (18,4); MonsterA (7,14), MonsterB (15,8) code 0 and (20,15) code 1, Slug (8,20).
    /// </summary>
    public class GameTests
    {
        [Fact]
        public void RobotStepsOneCellPerAllowedPulseAndWallsAndTheEdgeBlock()
        {
            Robot robot = Enter(1);
            // Right after a step, the next pulse is not yet allowed to move the robot, but the one
            // after it is.
            robot.MoveRight();
            robot.Pulse();
            Assert.Equal(new Point(3, 2), robot.Location);
            robot.MoveRight();
            robot.Pulse();
            Assert.Equal(new Point(3, 2), robot.Location);
            robot.Pulse();
            Assert.Equal(new Point(4, 2), robot.Location);
            // On level 1 the cell above (4, 1) blocks three steps up. On level 2 the map edge
            // stops the robot at row 0.
            Walk(robot, Direction.Up, 3);
            Assert.Equal(new Point(4, 1), robot.Location);

            robot = Enter(2);
            Walk(robot, Direction.Up, 4);
            Assert.Equal(new Point(2, 0), robot.Location);
        }

        [Fact]
        public void DoorBlocksUntilTheRobotHoldsAKey()
        {
            Robot robot = Enter(1);
            // Without a key both steps toward the door at (22, 25) fail. With a key the robot
            // passes through the door cell to (23, 25).
            robot.Location = new Point(21, 25);
            Walk(robot, Direction.Right, 2);
            Assert.Equal(new Point(21, 25), robot.Location);
            robot.TryCode("get key");
            Walk(robot, Direction.Right, 2);
            Assert.Equal(new Point(23, 25), robot.Location);
        }

        [Fact]
        public void ArrowsHurtMonstersCausedDamageAddsUpAndDeadMonstersVanish()
        {
            Robot robot = Enter(1);
            // At (2, 14) the robot is on MonsterA's row, five cells away. One arrow deals 10
            // within five pulses, and three more bring the total to 40.
            Walk(robot, Direction.Down, 12);
            robot.Shoot(Direction.Right);
            Pulse(robot, 5);
            Assert.Equal(10, robot.CausedDamages);
            robot.AddCombo(new AttackCombo(Direction.Right), new AttackCombo(Direction.Right),
                new AttackCombo(Direction.Right));
            Pulse(robot, 10);
            Assert.Equal(40, robot.CausedDamages);
            // The dead monster stays listed until the next monster pulse removes it.
            Assert.Equal(4, robot.Room.FindAllMonsters().Length);
            robot.Room.PulseMonsters();
            Assert.Null(robot.Room.FindMonster(new Point(7, 14)));
            Assert.Equal(3, robot.Room.FindAllMonsters().Length);
        }

        [Fact]
        public void DropsArePickedUpWhereTheRobotSteps()
        {
            Robot robot = Enter(1);
            int picked = 0;
            robot.ItemPicked += delegate { picked++; };
            // The walk crosses the five drops of row 2 and ends on the diamond at (14, 14), six
            // pickups in all. Only the key and the fireball join the bow as tools; the other drops
            // change stats and points, and health is already full.
            Walk(robot, Direction.Right, 12);
            Walk(robot, Direction.Down, 12);
            Assert.Equal(6, picked);
            Assert.True(robot.OwnsDoorKey);
            Assert.Equal(new List<ToolTypes> { ToolTypes.Bow, ToolTypes.Key, ToolTypes.FireBall },
                new List<ToolTypes>(Tools(robot)));
            Assert.Equal(100, robot.Health);
            Assert.Equal(2, robot.Attack);
            Assert.Equal(2, robot.Defence);
            Assert.Equal(1, robot.Points);
        }

        static IEnumerable<ToolTypes> Tools(Robot robot)
        {
            IEnumerator<ToolTypes> e = robot.GetToolCollection();
            while (e.MoveNext())
                yield return e.Current;
        }

        [Fact]
        public void HealthAddsTwentyUpToTheMaximumEvenAfterMaxlife()
        {
            Robot robot = new Robot();
            robot.SufferDamage(30);
            robot.TryCode("get health");
            // Without a room: 70 + 20 = 90, then 90 + 20 is held at the maximum of 100.
            Assert.Equal(90, robot.Health);
            robot.TryCode("get health");
            Assert.Equal(100, robot.Health);
            robot.TryCode("maxlife");
            robot.TryCode("get health");
            Assert.Equal(int.MaxValue, robot.Health);
        }

        [Fact]
        public void FireBallIsChosenOnlyOncePickedUpAndBurnsAcid()
        {
            Robot robot = Enter(1);
            // With only the bow owned, next keeps the bow. After four steps right have picked up
            // the fireball, next and previous switch between the two.
            robot.SelectNextWeapon();
            Assert.Equal(ToolTypes.Bow, robot.CurrentWeapon);
            Walk(robot, Direction.Right, 4);
            robot.SelectNextWeapon();
            Assert.Equal(ToolTypes.FireBall, robot.CurrentWeapon);
            robot.SelectPreviousWeapon();
            Assert.Equal(ToolTypes.Bow, robot.CurrentWeapon);
            robot.SelectNextWeapon();
            // Acid three cells below the robot is gone four pulses after a fireball is shot down
            // at it.
            robot.Room.AddActiveObject(new AcidCell(new Point(6, 5)));
            robot.Shoot(Direction.Down);
            Pulse(robot, 4);
            Assert.Null(robot.Room.FindActiveObject(new Point(6, 5)));
        }

        [Fact]
        public void PortalTakesTheRobotToThePortalWithTheSameKey()
        {
            Robot robot = Enter(1);
            // From the portal at (2, 6), two pulses after use the robot stands on its twin at (18,
            // 4). Using that one brings it straight back, with no pulse in between.
            Walk(robot, Direction.Down, 4);
            robot.UsePortal();
            Pulse(robot, 2);
            Assert.Equal(new Point(18, 4), robot.Location);
            robot.UsePortal();
            Assert.Equal(new Point(2, 6), robot.Location);
        }

        [Fact]
        public void BombBurstsAfterAHundredPulsesHurtingWithinTenCells()
        {
            Robot robot = Enter(1);
            // The bomb is dropped at (2, 10). Nothing happens for 100 pulses; the 101st deals the
            // robot 50 and kills MonsterA at (7, 14) once monsters are pulsed.
            Walk(robot, Direction.Down, 8);
            robot.UseBomb();
            Pulse(robot, 100);
            Assert.Equal(100, robot.Health);
            Pulse(robot, 1);
            Assert.Equal(50, robot.Health);
            robot.Room.PulseMonsters();
            Assert.Equal(3, robot.Room.FindAllMonsters().Length);
            Assert.Null(robot.Room.FindMonster(new Point(7, 14)));
        }

        [Fact]
        public void MonsterALoopsBackToItsCellAndShootsAlongItsRow()
        {
            Robot robot = Enter(1);
            Monster a = robot.Room.FindMonster(new Point(7, 14));
            // MonsterA leaves its cell on the first pulse and is back there after 40 pulses in
            // all.
            robot.Room.PulseMonsters();
            Assert.NotEqual(new Point(7, 14), a.Location);
            for (int i = 1; i < 40; i++)
                robot.Room.PulseMonsters();
            Assert.Equal(new Point(7, 14), a.Location);

            // One monster pulse fires a shot along row 14, and five active-object pulses carry it
            // the five cells to the robot.
            Walk(robot, Direction.Down, 12);
            robot.Room.PulseMonsters();
            for (int i = 0; i < 5; i++)
                robot.Room.PulseActiveObjects();
            Assert.Equal(100 - ActiveObject.EstimateDamage(2, 1, 10), robot.Health);
        }

        [Fact]
        public void MonsterBPatrolsTheAxisOfItsCodeAndItsIceFreezesTheRobot()
        {
            Robot robot = Enter(1);
            Monster horizontal = robot.Room.FindMonster(new Point(15, 8));
            Monster vertical = robot.Room.FindMonster(new Point(20, 15));
            // After ten pulses, the code 0 monster has moved only along row 8 and the code 1
            // monster only along column 20.
            for (int i = 0; i < 10; i++)
                robot.Room.PulseMonsters();
            Assert.Equal(8, horizontal.Location.Y);
            Assert.NotEqual(15, horizontal.Location.X);
            Assert.Equal(20, vertical.Location.X);
            Assert.NotEqual(15, vertical.Location.Y);

            robot = Enter(1);
            Walk(robot, Direction.Right, 19);
            Walk(robot, Direction.Down, 12);
            // The robot waits at (21, 14), beside column 20. The loop is capped at ten rounds, so
            // a monster that never freezes it fails the assert instead of spinning.
            for (int i = 0; i < 10 && !robot.IsFrozen; i++)
            {
                robot.Room.PulseMonsters();
                Pulse(robot, 1);
            }
            Assert.True(robot.IsFrozen);
            // While frozen, a step left does nothing; after crashice the robot moves to (20, 14).
            Walk(robot, Direction.Left, 1);
            Assert.Equal(new Point(21, 14), robot.Location);
            Assert.Equal("Разморозка", robot.TryCode("crashice"));
            Walk(robot, Direction.Left, 1);
            Assert.Equal(new Point(20, 14), robot.Location);
        }

        [Fact]
        public void SlugLeavesAcidJumpsInFrontOfTheRobotAndStaysWhenWalledIn()
        {
            Robot robot = Enter(1);
            // With the robot at (2, 20) on the slug's row, one pulse moves the slug to (2, 23) and
            // leaves acid where it was.
            Walk(robot, Direction.Down, 18);
            Monster slug = robot.Room.FindMonster(new Point(8, 20));
            robot.Room.PulseMonsters();
            Assert.Equal(new Point(2, 23), slug.Location);
            Assert.IsType<AcidCell>(robot.Room.FindActiveObject(new Point(8, 20)));

            robot = Enter(1);
            slug = robot.Room.FindMonster(new Point(8, 20));
            Cell[,] cells = Get<Cell[,]>(robot.Room, "_cells");
            cells[7, 20] = cells[9, 20] = cells[8, 19] = cells[8, 21] = cells[0, 0];
            // Copies of the cell at (0, 0) wall the slug in. Its pulse runs on a background thread
            // joined with a five-second limit, so an endless search for a free cell fails the test
            // instead of hanging the run.
            Thread pulse = new Thread(robot.Room.PulseMonsters) { IsBackground = true };
            pulse.Start();
            Assert.True(pulse.Join(5000));
            Assert.Equal(new Point(8, 20), slug.Location);
        }

        [Fact]
        public void MonsterOnTheRobotsCellHitsIt()
        {
            Robot robot = Enter(1);
            // On MonsterA's own cell, the robot takes a contact hit with base 30, not the base 10
            // of a shot.
            robot.Location = new Point(7, 14);
            robot.Room.PulseMonsters();
            Assert.Equal(100 - ActiveObject.EstimateDamage(2, 1, 30), robot.Health);
        }

        [Fact]
        public void CodesChangeTheRobotAndAnswer()
        {
            Robot robot = Enter(1);
            // Codes are trimmed and matched regardless of case, and NoDamage toggles on a second
            // call.
            Assert.Equal("Неуязвимость включена", robot.TryCode(" NoDamage "));
            robot.SufferDamage(50);
            Assert.Equal(100, robot.Health);
            Assert.Equal("Неуязвимость выключена", robot.TryCode("nodamage"));
            Assert.Equal("Новый максимум жизни: 50", robot.TryCode("life 50"));
            Assert.Equal(50, robot.MaxHealth);
            Assert.Equal("Невозможно перевести 'x' в число", robot.TryCode("life x"));
            Assert.Equal("Минимум жизни - 10", robot.TryCode("life 9"));
            robot.SufferDamage(20);
            Assert.Equal("Жизнь пополнена", robot.TryCode("fulllife"));
            Assert.Equal(50, robot.Health);
            Assert.Equal("Новый максимум жизни: " + int.MaxValue, robot.TryCode("maxlife"));
            Assert.Equal(int.MaxValue, robot.MaxHealth);
            Assert.Equal("Добавлен предмет Swords", robot.TryCode("get swords"));
            Assert.Equal(2, robot.Attack);
            Assert.Equal("Нет такого предмета", robot.TryCode("get sword"));
            // Godmode sets attack 10 and speed 1 and toggles back; killthemall takes effect at the
            // next monster pulse.
            Assert.Equal("Режим бога включен", robot.TryCode("godmode"));
            Assert.Equal(10, robot.Attack);
            Assert.Equal(1, robot.Speed);
            Assert.Equal("Режим бога выключен", robot.TryCode("godmode"));
            Assert.Equal("Убийство всех монстров", robot.TryCode("killthemall"));
            robot.Room.PulseMonsters();
            Assert.Empty(robot.Room.FindAllMonsters());
            Assert.Equal("Нет такой команды", robot.TryCode("fly"));
            Assert.Equal("", robot.TryCode("  "));
        }

        [Fact]
        public void FinishPassesOnlyWithNoDiamondsLeftAndExitClearsThem()
        {
            Robot robot = Enter(2);
            int passed = 0;
            robot.RoomPassed += delegate { passed++; };
            // The finish at (6, 2) does not pass while a diamond is left. Once the diamond at (4,
            // 4) is picked, returning to the finish passes.
            Walk(robot, Direction.Right, 4);
            Assert.Equal(new Point(6, 2), robot.Location);
            Assert.Equal(0, passed);
            Walk(robot, Direction.Left, 2);
            Walk(robot, Direction.Down, 2);
            Assert.Equal(1, robot.Points);
            Walk(robot, Direction.Up, 2);
            Walk(robot, Direction.Right, 2);
            Assert.True(passed > 0);

            robot = Enter(1);
            // Exit sends the robot to the finish, and a handler added afterwards sees the pass
            // within two pulses.
            Assert.Equal("Перемещение к концу уровня", robot.TryCode("exit"));
            robot.RoomPassed += delegate { passed = -1; };
            Pulse(robot, 2);
            Assert.Equal(new Point(25, 25), robot.Location);
            Assert.Equal(-1, passed);
        }

        [Fact]
        public void MessageShowsForTheTimeItIsGiven()
        {
            // A message of time 20 answers true for 19 pulses and false on the 20th; with time 0,
            // the first pulse is already false.
            Message message = new Message("text", 20);
            for (int i = 1; i < 20; i++)
                Assert.True(message.Pulse());
            Assert.False(message.Pulse());
            Assert.False(new Message("", 0).Pulse());
        }

        [Fact]
        public void DamageScalesWithAttackOverDefence()
        {
            // 7 against 2 at base 10 gives 27, equal values give the base, and 1 against 7 gives
            // 3.
            Assert.Equal(27, ActiveObject.EstimateDamage(7, 2, 10));
            Assert.Equal(10, ActiveObject.EstimateDamage(3, 3, 10));
            Assert.Equal(3, ActiveObject.EstimateDamage(1, 7, 10));
        }

        [Fact]
        public void LinesAreFreeOnlyWithoutWallsBetweenAndOnlyAlongRowsOrColumns()
        {
            Room room = Room.LoadFromFile(RoomFile(1));
            // Row 14 is open from x 2 to 20, row 8 is blocked from x 12 back to 2, and column 25
            // is blocked between y 25 and 20. Points that share neither a row nor a column throw.
            Assert.True(room.IsLineFree(new Point(2, 14), new Point(20, 14)));
            Assert.False(room.IsLineFree(new Point(12, 8), new Point(2, 8)));
            Assert.False(room.IsLineFree(new Point(25, 25), new Point(25, 20)));
            Assert.Throws<ArgumentException>(() => room.IsLineFree(new Point(2, 2), new Point(3, 3)));
        }
    }
}
