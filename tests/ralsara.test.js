// Pruebas de los controles Ralsara en la página de ejemplo que sirve ./serve.sh,
// en el chromium de Debian sin ventana, manejado por playwright-core.
const { test, before, after, afterEach } = require("node:test");
const assert = require("node:assert");
const { spawn } = require("node:child_process");
const { chromium } = require("playwright-core");

const PUERTO = 8091;
const DIRECCION = "http://127.0.0.1:" + PUERTO + "/";
let servidor, navegador, pagina, errores;

before(async () => {
    servidor = spawn(__dirname + "/../serve.sh", { env: { ...process.env, PORT: PUERTO }, stdio: "inherit" });
    for (let intento = 0; !(await fetch(DIRECCION).then((respuesta) => respuesta.ok, () => false)); intento++) {
        assert.ok(intento < 120, "./serve.sh no sirve la página");
        await new Promise((listo) => setTimeout(listo, 1000));
    }
    navegador = await chromium.launch({
        executablePath: "/usr/bin/chromium",
        args: ["--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update",
               "--disable-sync", "--no-first-run"],
    });
});

after(async () => {
    await navegador?.close();
    servidor.kill();
});

// Abre la página de ejemplo y anota sus errores de script.
async function abrir(opciones) {
    pagina = await navegador.newPage(opciones);
    errores = [];
    pagina.on("pageerror", (error) => errores.push(error.message));
    await pagina.goto(DIRECCION);
    // Un envío del formulario que no sea el del botón queda anotado en lugar de hacerse.
    await pagina.evaluate(() => document.forms[0].addEventListener("submit", (e) => {
        if (!window.conBoton) {
            window.enviado = true;
            e.preventDefault();
        }
    }));
}

afterEach(async () => {
    assert.deepStrictEqual(errores, []);
    await pagina.close();
});

// Teclea como un usuario en el campo, después de llegar a él con un clic.
async function escribir(campo, texto) {
    await pagina.click(campo);
    await pagina.keyboard.type(texto);
}

// Envía la página con el botón y devuelve lo que el servidor lee de vuelta.
async function enviar() {
    await pagina.evaluate(() => window.conBoton = true);
    const [respuesta] = await Promise.all([pagina.waitForNavigation(), pagina.click("#btnEnviar")]);
    assert.strictEqual(respuesta.status(), 200);
    return pagina.textContent("#lblResultado");
}

const entrada = "#horaEntrada_txtHora", salida = "#horaSalida_txtHora";
const cantidad = "#numCantidad_txtNumerico", importe = "#numImporte_txtNumerico", nombre = "#txtNombre_txtTexto";

// --- Lado del servidor ---

test("RalsaraHora: el servidor escribe sus horas y lee las tecleadas", async () => {
    await abrir();
    assert.strictEqual(await pagina.inputValue(entrada), "09:05");
    assert.strictEqual(await pagina.inputValue(salida), "  :  :  ");
    assert.strictEqual(await pagina.getAttribute(salida, "onkeydown"), "AutoHora(this);SinIntro(this);");
    assert.strictEqual(await pagina.getAttribute(salida, "onchange"), "HoraFormat(event,'HHMMSS');");
    assert.strictEqual(await pagina.getAttribute(salida, "maxlength"), "8");
    await escribir(entrada, "1430");
    await escribir(salida, "083015");
    assert.match(await enviar(), /Entrada: 14:30:00; Salida: 08:30:15;/);
});

test("RalsaraHora: con los campos de hora en blanco el servidor lee vacía", async () => {
    await abrir();
    await pagina.click(entrada);
    await pagina.keyboard.press("Backspace");
    assert.match(await enviar(), /Entrada: vacía; Salida: vacía;/);
    assert.strictEqual(await pagina.inputValue(entrada), "  :  ");
});

test("Sin JavaScript, el servidor lee vacías las horas y el número a medio escribir", async () => {
    await abrir({ javaScriptEnabled: false });
    await pagina.fill(entrada, "14:");
    await pagina.fill(salida, "14");
    await pagina.fill(importe, "-");
    assert.match(await enviar(), /Entrada: vacía; Salida: vacía; Cantidad: 1500; Importe: vacío;/);
});

test("RalsaraNumerico: el servidor escribe sus números y lee los tecleados", async () => {
    await abrir();
    assert.strictEqual(await pagina.inputValue(cantidad), "1.500");
    assert.strictEqual(await pagina.inputValue(importe), "1.234,50");
    assert.strictEqual(await pagina.getAttribute(importe, "onblur"), "NumeroFormatBusqueda(event,2,true);Autocero();");
    assert.strictEqual(await pagina.getAttribute(cantidad, "onkeypress"), "KeyNumero(event,false,false);");
    await escribir(cantidad, "2500");
    await escribir(importe, "-1234,5");
    assert.match(await enviar(), /Cantidad: 2500; Importe: -1234,5;/);
    assert.strictEqual(await pagina.inputValue(importe), "-1.234,50");
});

test("RalsaraTexto: el servidor escribe su texto y lee el tecleado", async () => {
    await abrir();
    assert.strictEqual(await pagina.inputValue(nombre), "Ralsara");
    assert.strictEqual(await pagina.getAttribute(nombre, "maxlength"), "20");
    assert.strictEqual(await pagina.getAttribute(nombre, "title"), "Nombre en mayúsculas");
    assert.strictEqual(await pagina.getAttribute(nombre, "onblur"), "toUpper();");
    await escribir(nombre, "hola");
    assert.match(await enviar(), /Nombre: HOLA$/);
});

// --- Lado del navegador ---

test("RalsaraHora en el navegador: teclas, formato, hora automática e Intro", async () => {
    await abrir();
    await escribir(entrada, "9a30");
    assert.strictEqual(await pagina.inputValue(entrada), "930");
    await pagina.keyboard.press("Tab");
    assert.strictEqual(await pagina.inputValue(entrada), "09:30");
    await pagina.keyboard.type("123045");
    await pagina.keyboard.press("Tab");
    assert.strictEqual(await pagina.inputValue(salida), "12:30:45");
    await escribir(entrada, "2575");
    await pagina.keyboard.press("Tab");
    assert.strictEqual(await pagina.inputValue(entrada), "  :  ");

    // Con AutoHora="false" e Intro="true", Intro deja la hora vacía y pasa al campo siguiente.
    await pagina.click(entrada);
    await pagina.keyboard.press("Enter");
    assert.strictEqual(await pagina.inputValue(entrada), "  :  ");
    assert.strictEqual(await pagina.evaluate(() => document.activeElement.id), "horaSalida_txtHora");

    // Con AutoHora y sin Intro, Intro en la hora vacía escribe la hora actual, sin pasar al campo siguiente ni enviar.
    await pagina.keyboard.press("Backspace");
    await pagina.keyboard.press("Enter");
    const [horas, minutos] = (await pagina.inputValue(salida)).split(":").map(Number);
    const ahora = new Date();
    assert.ok(Math.abs(ahora.getHours() * 60 + ahora.getMinutes() - horas * 60 - minutos) % 1439 <= 1);
    assert.strictEqual(await pagina.evaluate(() => document.activeElement.id), "horaSalida_txtHora");
    assert.strictEqual(await pagina.evaluate(() => window.enviado), undefined);
});

test("RalsaraNumerico en el navegador: teclas, formato al salir, foco sin miles y AutoCero", async () => {
    await abrir();
    await escribir(cantidad, "-1a2,3");
    assert.strictEqual(await pagina.inputValue(cantidad), "123");
    await escribir(importe, "-12,5x");
    assert.strictEqual(await pagina.inputValue(importe), "-12,5");

    await escribir(cantidad, "1234567");
    await pagina.keyboard.press("Tab");
    assert.strictEqual(await pagina.inputValue(cantidad), "1.234.567");
    assert.strictEqual(await pagina.inputValue(importe), "-12,50");
    await pagina.click(cantidad);
    assert.strictEqual(await pagina.inputValue(cantidad), "1234567");

    // Vacío: sin AutoCero queda vacío; con AutoCero recibe un 0.
    await pagina.keyboard.press("Backspace");
    await pagina.click(importe);
    await pagina.keyboard.press("Backspace");
    await pagina.keyboard.press("Tab");
    assert.strictEqual(await pagina.inputValue(cantidad), "");
    assert.strictEqual(await pagina.inputValue(importe), "0");
});

test("RalsaraTexto en el navegador: mayúsculas al salir e Intro pasa al campo siguiente", async () => {
    await abrir();
    await escribir(nombre, "texto");
    await pagina.keyboard.press("Enter");
    assert.strictEqual(await pagina.inputValue(nombre), "TEXTO");
    assert.strictEqual(await pagina.evaluate(() => document.activeElement.id), "btnEnviar");
    assert.strictEqual(await pagina.evaluate(() => window.enviado), undefined);
});
