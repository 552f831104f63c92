-- Save data of the game, in ./maracatux.db. Safe to run again: saved rows are kept.
CREATE TABLE IF NOT EXISTS fase (id INTEGER PRIMARY KEY, nome TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS check_point (id INTEGER PRIMARY KEY, fase_id INTEGER REFERENCES fase (id));
CREATE TABLE IF NOT EXISTS maracatux (id INTEGER PRIMARY KEY, num_vidas INTEGER, num_peixes INTEGER,
	check_point_id INTEGER REFERENCES check_point (id));
CREATE TABLE IF NOT EXISTS slot (id INTEGER PRIMARY KEY, caminho_foto TEXT, foto BLOB);

INSERT OR IGNORE INTO fase (id, nome) VALUES (1, 'praia');
INSERT OR IGNORE INTO check_point (id, fase_id) VALUES (1, 1);
INSERT OR IGNORE INTO maracatux (id, num_vidas, num_peixes, check_point_id) VALUES (1, 3, 0, 1);
