/*
 * Runs the save-database models against the fresh database each test starts from, where the schema
 * already holds player 1 with three lives and level 1 named praia. The tests add, change and
 * remove a player row, list slots joined to their level's name, look a level up with a placeholder
 * argument and pin down the failure cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DadosTestes : Teste {

	[Fact]
	public void PlayerRowIsInsertedFoundUpdatedAndDeleted() {
		Maracatux maracatux = new Maracatux();
		ContentValues novo = new ContentValues();
		novo.put(Model.ID, 2);
		novo.put(Maracatux.NUM_VIDAS, 1);
		novo.put(Maracatux.NUM_PEIXES, 7);
		novo.put(Maracatux.CHECK_POINT_ID, 1);
		maracatux.insert(novo);
		// The start runs the schema again on the existing database: saved rows stay.
		Exemplo.Prepara();
		Assert.Equal(7, maracatux.findById(2).get(Maracatux.NUM_PEIXES));

		ContentValues mudanca = new ContentValues();
		mudanca.put(Maracatux.NUM_VIDAS, 2);
		maracatux.update(mudanca, "id = {0}", new[] { "2" });
		// The seeded player keeps its 3 lives; only row 2, picked out by the placeholder, took the
		// value 2.
		Assert.Equal(new[] { 3, 2 }, maracatux.findAll().Select(v => (int)v.get(Maracatux.NUM_VIDAS)));

		maracatux.delete("id = {0}", new[] { "2" });
		Assert.Equal(new[] { 1 }, maracatux.findAll("WHERE num_vidas > {0}", new[] { "0" }).Select(v => (int)v.get(Model.ID)));
	}

	[Fact]
	public void SlotsAreListedWithTheirLevelName() {
		Slot slot = new Slot();
		ContentValues values = new ContentValues();
		values.put(Model.ID, 1);
		values.put(Slot.CAMINHO_FOTO, "slot1.png");
		slot.insert(values);
		slot.insert(new ContentValues());

		// The empty slot (id 2) has no player row, so the join leaves it out.
		ContentValues linha = slot.findAll().Single();
		Assert.Equal("slot1.png", linha.getAsString(Slot.CAMINHO_FOTO));
		Assert.Equal("praia", linha.getAsString(Fase.NOME));
	}

	[Fact]
	public void LevelsAreFoundByNameAndAQuoteStaysInsideItsLiteral() {
		Fase fase = new Fase();
		Assert.Equal(1, fase.findAll(" WHERE nome = '{0}'", new[] { "praia" }).Single().get(Model.ID));
		// The injection text is compared as one whole name, so the condition does not widen to
		// every row.
		Assert.Empty(fase.findAll(" WHERE nome = '{0}'", new[] { "x' OR '1' = '1" }));
	}

	[Fact]
	public void ErrorPaths() {
		Maracatux maracatux = new Maracatux();
		// Assert.Throws matches the exact type, so an update with nothing to set throws a plain
		// Exception.
		Assert.Throws<Exception>(() => maracatux.update(new ContentValues(), "id = {0}", new[] { "1" }));
		// A missing id gives an empty ContentValues, not null.
		Assert.Equal(0, maracatux.findById(99).size());

		ContentValues values = new ContentValues();
		values.put(Maracatux.NUM_VIDAS, 1);
		// A column already put is not overwritten: putting it again throws.
		Assert.Throws<ArgumentException>(() => values.put(Maracatux.NUM_VIDAS, 2));
	}
}
